using UnityEngine;

/// <summary>
/// Uses AD_AdsManager class to manage ad display
/// </summary>
public class AdsManager : MonoBehaviour
{
    public AdsManager()
    {
    }

    private static AdsManager s_instance = null;
    /// <summary>
    /// Use this instance to access necessary AdsManager functionality.
    /// It is instantiated on the first scene that is loaded.
    /// </summary>
    public static AdsManager Instance
    {
        get
        {
            return s_instance;
        }
    }

    /// <summary>
    /// Use this value to check if you need to give main character some coins
    /// after the interstitial ad is shown.
    /// </summary>
    public bool WasInterstitialAdShown
    {
        get
        {
            if (m_ads != null) 
            {
                return m_ads.WasInterstitialAdShown;
            }
            return false;
        }
    }

    /// <summary>
    /// Ads implementation, null when ads are disabled.
    /// </summary>
    private AD_AdsManager m_ads;

    /// <summary>
    /// There is a 2 minutes period during which we should not display interstitial ad
    /// This is the time that was last interstitial ad shown.
    /// </summary>
    private float m_lastInterstitialAdTime;

    /// <summary>
    /// Call this message when level is loaded before interstitial ad is displayed.
    /// Only one interstitial ad will be displayed during this scene.
    /// </summary>
    public void OnBeforeLoadMenuLevel()
    {
        // An interstitial needs all three: ads on, an implementation present, and the database
        // ready.
        if (MyConst.IsAds && m_ads != null && DatabaseHelper.IsReadyToShowAds)
        {
            // Real time is used so pauses and time scale don't shorten the 120 second gap. The
            // last time starts at 0, so nothing shows in the first 120 seconds after startup.
            if (Time.realtimeSinceStartup - m_lastInterstitialAdTime > 120.0f) 
            {
                // The gap counts from each attempt, because the time is stamped before the ad is
                // asked for.
                m_lastInterstitialAdTime = Time.realtimeSinceStartup;
                m_ads.ShowInterstitialAd();
            }
        }
    }

    /// <summary>
    /// Call this to disable ads in the application
    /// </summary>
    public void DisableAds()
    {
        MyConst.IsAds = false;
        // Banners are hidden before the reference is dropped. Once m_ads is null, every Unity
        // callback here stops forwarding and WasInterstitialAdShown returns false.
        if (m_ads != null)
        {
            m_ads.HideBannerAds();
            m_ads = null;
        }
    }

    void Awake()
    {
        // Don't destroy this object when loading other levels
        DontDestroyOnLoad(gameObject);

        // Ads default to on here. Start turns them off again when they were removed by purchase.
        MyConst.IsAds = true;

        // A second instance only logs. The newest one wins, and the older object keeps living
        // because it is DontDestroyOnLoad.
        if (s_instance != null)
        {
            Debug.LogError("AdsManager: Awake: there was already an instance of AdsManager!");
        }
        s_instance = this;
    }

    void Start()
    {
        // This is a one-shot flag that is cleared as soon as it is read, so forced ads apply to
        // this run only.
        bool forceAds = DB.GetBool(DBVars.ForceAdsNextRun);
        if (forceAds)
        {
            DB.SetBool(DBVars.ForceAdsNextRun, false);
        }
            
        // Forcing ads overrides a purchase that removed them.
        if (forceAds || !DatabaseHelper.IsAdsRemovedByInAppPurchase)
        {
            m_ads = new AD_AdsManager(false, true, 
                "YOUR_AD_UNIT_ID", 
                "YOUR_ADMOB_AD_UNIT_ID_1",
                "YOUR_ADMOB_AD_UNIT_ID_2",
                "YOUR_APP_ID", 
                "YOUR_APP_SIGNATURE"
            );
            m_ads.SetBannerAdsRefreshRate(60.0f);
        }
        else
        {
            MyConst.IsAds = false;
        }
    }

    void Update()
    {
        if (m_ads != null)
        {
            m_ads.OnUpdate();
        }
    }

    /// <summary>
    /// Unity call after the level was loaded
    /// </summary>
    /// <param name="levelIndex"></param>
    void OnLevelWasLoaded(int levelIndex)
    {
        if (m_ads != null)
        {
            // The loading scene maps to INTERMEDIATE, LevelEditor maps to MENU, and every other
            // scene maps to GAME.
            if (Application.loadedLevelName != "_LoadingScene")
            {
                if (Application.loadedLevelName != "LevelEditor")
                {
                    m_ads.OnLevelWasLoaded(AD_ELevelType.GAME);
                }
                else
                {
                    m_ads.OnLevelWasLoaded(AD_ELevelType.MENU);
                }
            }
            else
            {
                m_ads.OnLevelWasLoaded(AD_ELevelType.INTERMEDIATE);
            }
        }
    }

    /// <summary>
    /// Unity call when the app is paused or resumed
    /// </summary>
    /// <param name="p_isPaused"></param>
    void OnApplicationPause(bool p_isPaused)
    {
        if (m_ads != null)
        {
            m_ads.OnApplicationPause(p_isPaused);
        }
    }

    /// <summary>
    /// Unity call when the app is closed.
    /// </summary>
    void OnApplicationQuit()
    {
        if (m_ads != null)
        {
            m_ads.OnApplicationQuit();
        }
    }
}
