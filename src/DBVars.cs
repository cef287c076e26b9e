/// <summary>
/// Keys of the values stored with DB.
/// </summary>
public static class DBVars
{
    public const string ForceAdsNextRun = "ForceAdsNextRun";
    public const string AdsRemoved = "AdsRemoved";
    public const string XPSum = "XPSum";
    public const string PlayerName = "PlayerName";

    public static string LocalScore(string p_tableName, int p_index)
    {
        return "LocalScore_" + p_tableName + "_" + p_index;
    }

    /// <summary>
    /// The path of the replay file of the best local run.
    /// </summary>
    public static string LocalReplay(string p_tableName)
    {
        return "LocalReplay_" + p_tableName;
    }

    public static string CharacterUnlocked(int p_characterIndex)
    {
        return "CharacterUnlocked_" + p_characterIndex;
    }
}
