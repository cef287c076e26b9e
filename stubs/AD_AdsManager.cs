// Stand-in for the ad SDK: keeps the banner and interstitial state the game asks for; there is no ad network.
using UnityEngine;

/// <summary>
/// Banner and interstitial ads as the game drives them.
/// </summary>
public class AD_AdsManager
{
    private static bool s_isShowingBannerAds = false;
    /// <summary>
    /// True while a banner is on the screen.
    /// </summary>
    public static bool IsShowingBannerAds
    {
        get
        {
            return s_isShowingBannerAds;
        }
    }

    private bool m_wasInterstitialAdShown = false;
    /// <summary>
    /// True once an interstitial ad was shown.
    /// </summary>
    public bool WasInterstitialAdShown
    {
        get
        {
            return m_wasInterstitialAdShown;
        }
    }

    private float m_bannerRefreshRate;

    public AD_AdsManager(bool p_isTestMode, bool p_isBannerOnTop, string p_adUnitID, string p_adMobUnitID1, string p_adMobUnitID2, string p_appID, string p_appSignature)
    {
        Debug.Log("AD_AdsManager: created for app '" + p_appID + "'");
    }

    public void SetBannerAdsRefreshRate(float p_seconds)
    {
        m_bannerRefreshRate = p_seconds;
    }

    /// <summary>
    /// Called each frame; with no ad network there is nothing to refresh.
    /// </summary>
    public void OnUpdate()
    {
    }

    public void ShowInterstitialAd()
    {
        Debug.Log("AD_AdsManager: interstitial ad shown");
        m_wasInterstitialAdShown = true;
    }

    public void HideBannerAds()
    {
        s_isShowingBannerAds = false;
    }

    /// <summary>
    /// The banner is shown in menus and hidden elsewhere.
    /// </summary>
    public void OnLevelWasLoaded(AD_ELevelType p_levelType)
    {
        s_isShowingBannerAds = p_levelType == AD_ELevelType.MENU;
        Debug.Log("AD_AdsManager: " + p_levelType + " level, banner " + (s_isShowingBannerAds ? "shown" : "hidden") + ", refresh every " + m_bannerRefreshRate + " s");
    }

    public void OnApplicationPause(bool p_isPaused)
    {
        Debug.Log("AD_AdsManager: paused " + p_isPaused);
    }

    public void OnApplicationQuit()
    {
        s_isShowingBannerAds = false;
    }
}
