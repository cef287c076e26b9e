/// <summary>
/// Game rules over the stored values.
/// </summary>
public static class DatabaseHelper
{
    public static bool IsAdsRemovedByInAppPurchase
    {
        get
        {
            return DB.GetBool(DBVars.AdsRemoved);
        }
    }

    /// <summary>
    /// Ads are shown only to players that have earned some experience.
    /// </summary>
    public static bool IsReadyToShowAds
    {
        get
        {
            return DB.GetInt(DBVars.XPSum) > 0;
        }
    }

    public static void UnlockCharacter(int p_characterIndex)
    {
        DB.SetBool(DBVars.CharacterUnlocked(p_characterIndex), true);
    }

    public static void RemoveAds()
    {
        DB.SetBool(DBVars.AdsRemoved, true);
        if (AdsManager.Instance != null)
        {
            AdsManager.Instance.DisableAds();
        }
    }

    public static void UnlockAll()
    {
        for (int i = 1; i <= 4; i++)
        {
            UnlockCharacter(i);
        }
    }
}
