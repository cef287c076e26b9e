/// <summary>
/// The medals of a finished run, given by whoever finishes the level.
/// </summary>
public class GUILevelAchievements
{
    /// <summary>
    /// The enum name, lowercased, becomes part of GUIMyMedal's style: SCORE gives "v3_medal_score".
    /// </summary>
    public enum EGuiType
    {
        XP,
        TIME,
        SCORE
    }

    /// <summary>
    /// All values are fixed by the constructor through private setters, so an instance never
    /// changes after it is made.
    /// </summary>
    public EGuiType GuiType { get; private set; }
    public bool IsBronzeMedal { get; private set; }
    public bool IsSilverMedal { get; private set; }
    public bool IsGoldMedal { get; private set; }
    /// <summary>
    /// The "new" flags are kept separately from the achieved flags. Nothing here ties a new medal
    /// to an achieved one.
    /// </summary>
    public bool IsNewBronzeMedal { get; private set; }
    public bool IsNewSilverMedal { get; private set; }
    public bool IsNewGoldMedal { get; private set; }

    public GUILevelAchievements(EGuiType p_guiType, bool p_isBronze, bool p_isSilver, bool p_isGold, bool p_isNewBronze, bool p_isNewSilver, bool p_isNewGold)
    {
        GuiType = p_guiType;
        IsBronzeMedal = p_isBronze;
        IsSilverMedal = p_isSilver;
        IsGoldMedal = p_isGold;
        IsNewBronzeMedal = p_isNewBronze;
        IsNewSilverMedal = p_isNewSilver;
        IsNewGoldMedal = p_isNewGold;
    }
}
