/*
 * Tests in-app purchase answers: how buy and restore results reach callbacks, how answers sent to
 * the message receiver unlock characters or remove ads, and how bad answers are logged. Answers
 * have the form "callbackId#product#result", and DB and DatabaseHelper flags show the effect.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UnityEngine.Host;

public class PurchaseTests
{
    [Fact]
    public void UnpaidAnswersReachCallbacks()
    {
        Reset();
        string s = "";
        UtilityPlatformIAP.BuyInAppPurchase("golem", (p_id, p_isError, p_error) => s += p_id + p_isError + p_error);
        UtilityPlatformIAP.RestoreInAppPurchases((p_id, p_isError, p_error) => s += p_id + p_isError + p_error);
        // Without payment, buy and restore each call back with their id, error true and
        // "not_paid", and nothing is unlocked.
        Assert.Equal("golemTruenot_paidrestoreTruenot_paid", s);
        Assert.False(DB.GetBool(DBVars.CharacterUnlocked(1)));
    }

    [Fact]
    public void RemoveAdsAnswerStopsAds()
    {
        Reset();
        new GameObject("Ads").AddComponent<AdsManager>();
        Frame();
        Application.LoadLevel("LevelEditor");
        Assert.True(AD_AdsManager.IsShowingBannerAds);
        UtilityPlatformIAP_MessageReceiver.Instance.SendMessage("OnBuyInAppPurchaseResult", "7#remove_ads#ok");
        // One remove_ads answer turns the banner and MyConst.IsAds off at once and sets the
        // purchase flag.
        Assert.False(AD_AdsManager.IsShowingBannerAds || MyConst.IsAds);
        Assert.True(DatabaseHelper.IsAdsRemovedByInAppPurchase);
    }

    [Fact]
    public void AnswersWithoutCallbackRestore()
    {
        Reset();
        UtilityPlatformIAP_MessageReceiver r = UtilityPlatformIAP_MessageReceiver.Instance;
        // U writes each of characters 1 to 4 as its index when unlocked, otherwise 0.
        string U() => string.Concat(Enumerable.Range(1, 4).Select(p_i => DB.GetBool(DBVars.CharacterUnlocked(p_i)) ? p_i : 0));
        string s = "";
        r.AddCallback("c", (p_id, p_isError, p_error) => s = p_id + p_isError);
        foreach (string p in new[] { "u_char#ok", "golem#no", "golem#ok", "school_girl#ok", "u_char#ok", "werewolf#ok" })
        {
            r.OnBuyInAppPurchaseResult("c#" + p);
            s += U() + " ";
        }
        // Only the first answer reaches callback "c", which unlocks nothing; later answers find no
        // callback and unlock directly: golem 1, school_girl 2, u_char 3, werewolf 4, while "no"
        // unlocks nothing.
        Assert.Equal("u_charFalse0000 0000 1000 1200 1230 1234 ", s);
        Reset();
        r.OnBuyInAppPurchaseResult("c#unlock_all#ok");
        r.OnBuyInAppPurchaseResult("c#remove_ads#ok");
        // unlock_all unlocks all four characters.
        Assert.Equal("1234", U());
        Assert.True(DatabaseHelper.IsAdsRemovedByInAppPurchase);
        r.OnBuyInAppPurchaseResult("c#x#ok");
        r.OnBuyInAppPurchaseResult("a#b");
        // An unknown product and an answer with too few fields are each logged as an error quoting
        // the input.
        Assert.Matches("Error.*'x'.*Error.*'a#b'", string.Concat(Log));
    }
}
