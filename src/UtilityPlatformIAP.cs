using UnityEngine;
/// <summary>
/// Implementation of the IAP for in-app purchases.
/// </summary>
public static class UtilityPlatformIAP
{
	// ==============================
	// Static Variables
	// ==============================
	
	private static AndroidJavaClass s_IAPJava;
    /// <summary>
    /// The counter isn't stored, so ids restart from 1 on each launch.
    /// </summary>
    private static int s_callbackID = 0;

	/// <summary>
	/// The Java class is created on first use and then reused.
	/// </summary>
	private static AndroidJavaClass IAPJava
	{
		get
		{
			if (s_IAPJava == null)
			{
				s_IAPJava = new AndroidJavaClass("com.syneren.iap.GooglePlayIAP");
			}
			return s_IAPJava;
		}
	}
	
	// ==============================
	// Static Functions
	// ==============================

	/// <summary>
	/// Buys a non-consumable product with in-app purchase system. Result is returned through the callback registered under p_callbackUID.
	/// </summary>
	/// <param name="p_productID">Product id</param>
	/// <param name="p_callbackUID">Unique id of the registered callback</param>
	private static void _buyInAppPurchase(string p_productID, string p_callbackUID)
	{
		// The uid is sent along so the result message can be matched back to its callback.
		IAPJava.CallStatic("BuyInAppPurchase", p_productID, p_callbackUID);
	}
	
	/// <summary>
	/// Restores the in-app purchases for this user
	/// </summary>
	/// <param name="p_callbackUID">Unique id of the registered callback</param>
	private static void _restoreInAppPurchases(string p_callbackUID)
	{
		IAPJava.CallStatic("RestoreInAppPurchases", p_callbackUID);
	}	
	
	/// <summary>
	/// Buy an InAppPurchase.
	/// </summary>
	/// <param name="p_id">ID of the InAppPurchase</param>
	/// <param name="p_callback">Callback that's invoked when the purchase is done.</param>
    public static void BuyInAppPurchase(string p_id, OnInAppPurchaseCompleted p_callback)
    {
        // Each request gets a fresh id. The callback is registered before the Java call so a
        // result for that id can find it.
        s_callbackID++;
        string uid = s_callbackID.ToString();

        UtilityPlatformIAP_MessageReceiver.Instance.AddCallback(uid, p_callback);

		_buyInAppPurchase( p_id, uid );
	}
	
	/// <summary>
	/// Determine if the purchase is active for this device
	/// </summary>
	/// <param name="p_id"></param>
	/// <returns></returns>
	public static bool IsInAppPurchaseBought(string p_id)
	{
		return false;
	}
	
    /// <summary>
    /// Restore receipts
    /// </summary>
    /// <param name="p_callback"></param>
    public static void RestoreInAppPurchases(OnInAppPurchaseCompleted p_callback)
    {
        s_callbackID++;
        string uid = s_callbackID.ToString();

        UtilityPlatformIAP_MessageReceiver.Instance.AddCallback(uid, p_callback);

        _restoreInAppPurchases(uid);
    }

	/// <summary>
	/// Delegate to invoke on buy callback
	/// </summary>
	public delegate void OnInAppPurchaseCompleted(string p_id, bool p_isError, string p_error);
}
