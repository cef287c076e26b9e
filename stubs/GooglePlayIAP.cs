// Stand-in for the billing plugin's Java side: nothing is ever paid here, so every answer is unpaid.
using UnityEngine;

namespace com.syneren.iap
{
    /// <summary>
    /// Answers as the plugin does, "uid#product#result", by SendMessage to the receiver object.
    /// </summary>
    public static class GooglePlayIAP
    {
        private const string NOT_PAID = "not_paid";

        public static void BuyInAppPurchase(string p_productID, string p_callbackUID)
        {
            Answer(p_callbackUID + "#" + p_productID + "#" + NOT_PAID);
        }

        public static void RestoreInAppPurchases(string p_callbackUID)
        {
            Answer(p_callbackUID + "#restore#" + NOT_PAID);
        }

        private static void Answer(string p_message)
        {
            GameObject.Find("UtilityPlatformIAP_MessageReceiver").SendMessage("OnBuyInAppPurchaseResult", p_message);
        }
    }
}
