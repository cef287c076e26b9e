/*
 * Drives the ads manager on the simulated host to check when banners show, when an interstitial is
 * logged as shown, and how the ads-removed flag interacts with a one-run override. Each test
 * resets the host, adds a fresh "Ads" object, then advances frames and loads scenes so the manager
 * reacts. Results are read from AD_AdsManager's banner flag, MyConst.IsAds and the host Log.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.Host;

public class AdsTests
{
    [Fact]
    public void BannerFollowsSceneType()
    {
        Reset();
        new GameObject("Ads").AddComponent<AdsManager>();
        Frame();
        Application.LoadLevel("LevelEditor");
        Assert.True(AD_AdsManager.IsShowingBannerAds);
        Application.LoadLevel("_LoadingScene");
        Assert.False(AD_AdsManager.IsShowingBannerAds);
        Application.LoadLevel("LevelEditor");
        Application.LoadLevel("Game");
        Assert.False(AD_AdsManager.IsShowingBannerAds);
        // The regex only requires the three markers to appear in this order somewhere in the
        // concatenated log.
        Assert.Matches("INTERMEDIATE.*MENU.*GAME", string.Concat(Log));
    }

    [Fact]
    public void InterstitialNeedsXPAnd120s()
    {
        Reset();
        new GameObject("Ads").AddComponent<AdsManager>();
        Frame(130);
        string n = "";
        foreach (int t in new[] { 0, 0, 60, 70 })
        {
            Frame(t);
            LevelLoader.LoadMainMenu();
            // XPSum is set after each load, so the first load runs without XP and shows nothing.
            DB.SetInt(DBVars.XPSum, 5);
            n += Log.Count(p_l => p_l.EndsWith("ad shown"));
        }
        // Counts are cumulative: none without XP, one on the second load, still one after 60 more,
        // and a second after 70 more (130 since the first), which fits the 120 gap in the test
        // name.
        Assert.Equal("0112", n);
    }

    [Fact]
    public void RemovedAdsOffUnlessForcedOnce()
    {
        Reset();
        DB.SetBool(DBVars.AdsRemoved, true);
        DB.SetBool(DBVars.ForceAdsNextRun, true);
        GameObject go = new GameObject("Ads");
        go.AddComponent<AdsManager>();
        Frame();
        Assert.True(MyConst.IsAds);
        Assert.Contains("AD_AdsManager: created", string.Concat(Log));
        // Destruction only takes effect on the next Frame, so the old manager is gone before the
        // second one is added.
        Object.Destroy(go);
        Frame();
        // The log is cleared so the later check sees only the second manager's output; the force
        // flag has been used up by the first run.
        Log.Clear();
        new GameObject("Ads").AddComponent<AdsManager>();
        Frame();
        Application.LoadLevel("LevelEditor");
        Assert.False(MyConst.IsAds);
        Assert.DoesNotContain("AD_", string.Concat(Log));
    }
}
