/// <summary>
/// The GUI of a trick level: a higher score is better.
/// </summary>
public class GUITrickLevel : GUILevelBase
{
    public override bool isBetterScore(int p_oldScore, int p_newScore)
    {
        return p_oldScore == -1 || p_newScore > p_oldScore;
    }
}
