using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// This script is the bridge between native java callback into Unity. A callback is saved with an unique id,
/// that gets passed to Java and from there to Google. When the payment has been proceded a string is sent back,
/// which will correctly find the appropriate callback.
/// This class implements a Singleton pattern
/// </summary>
public class UtilityPlatformIAP_MessageReceiver : MonoBehaviour
{
    public UtilityPlatformIAP_MessageReceiver()
    {
    }

	private static UtilityPlatformIAP_MessageReceiver s_instance = null;
	
	/// <summary>
	/// Implements a Singleton pattern
	/// </summary>
	public static UtilityPlatformIAP_MessageReceiver Instance
	{
		get
		{			
			// The receiver is created on first access on a persistent object, so results arriving
			// after scene loads still reach it. Unity routes native messages by GameObject name.
			if( s_instance == null )
			{
				GameObject go = new GameObject("UtilityPlatformIAP_MessageReceiver");
				DontDestroyOnLoad(go);											
				s_instance = go.AddComponent<UtilityPlatformIAP_MessageReceiver>();
			}
			return s_instance;
		}
	}
	
	//maps the callback UID-s with the callback functions
    private Dictionary<string, UtilityPlatformIAP.OnInAppPurchaseCompleted> m_callbacks = new Dictionary<string, UtilityPlatformIAP.OnInAppPurchaseCompleted>();    

    public void AddCallback(string p_UID, UtilityPlatformIAP.OnInAppPurchaseCompleted p_callback)
    {        
        // Dictionary.Add throws on a duplicate key. The increasing counter keeps ids distinct
        // within a run.
        m_callbacks.Add(p_UID, p_callback);
    }
	
	/// <summary>
	/// The expected message is "uid#productID#result". Anything that doesn't split into exactly
	/// three parts is logged and dropped, so a '#' inside a field breaks the message.
	/// </summary>
	public void OnBuyInAppPurchaseResult( string p_message )
	{
        string[] data = p_message.Split('#');

        if (data.Length == 3)
        {
            string callbackUID = data[0];
            string productID = data[1];
            string result = data[2];
	
            // Any result other than exactly "ok" counts as an error.
            bool hasErrors = result != "ok";
	        
            if (hasErrors)
            {
                Debug.LogError("UtilityPlatformIAP_MessageReceiver: OnBuyInAppPurchaseResult: An error occured: '" + result + "'! product '" + productID + "' callback '" + callbackUID + "'");
            }

            if (m_callbacks.ContainsKey(callbackUID))
            {
                UtilityPlatformIAP.OnInAppPurchaseCompleted callback = m_callbacks[callbackUID];
                // A null callback is allowed, and its entry is still removed.
                if (callback != null)
                {
                    // Error text is passed only on failure. Success gets an empty string.
                    callback.Invoke(productID, hasErrors, hasErrors ? result : string.Empty);
                }

                //always remove the callback from the map when it's been used to avoid memory leaks
                m_callbacks.Remove(callbackUID);
            }
            else
            {
                // With no registered callback, for example an id from before a restart, a
                // successful product is unlocked locally by its product id.
                if (hasErrors == false)
                {
                    Debug.Log("UtilityPlatformIAP_MessageReceiver: OnBuyInAppPurchaseResult: restoring transaction productID(" + productID + ")");
                    switch (productID)
                    {
                        case "golem":
                            DatabaseHelper.UnlockCharacter(1);
                            break;
                        case "school_girl":
                            DatabaseHelper.UnlockCharacter(2);
                            break;
                        case "u_char":
                            DatabaseHelper.UnlockCharacter(3);
                            break;
                        case "werewolf":
                            DatabaseHelper.UnlockCharacter(4);
                            break;
                        case "remove_ads":
                            DatabaseHelper.RemoveAds();
                            break;
                        case "unlock_all":
                            DatabaseHelper.UnlockAll();
                            break;
                        default:
                            Debug.LogError("UtilityPlatformIAP_MessageReceiver: OnBuyInAppPurchaseResult: no callback was registered and no backup solution found for callback '" + callbackUID + "' and product '" + productID + "'!");
                            break;
                    }
                }
                else
                {
                    // Failures without a callback are only logged. Nothing is unlocked.
                    Debug.LogWarning("UtilityPlatformIAP_MessageReceiver: OnBuyInAppPurchaseResult: ignored productID(" + productID + "), callbackUID(" + callbackUID + "), result(" + result + ")!");
                }
            }
        }
        else
        {
            Debug.LogError("UtilityPlatformIAP_MessageReceiver: OnBuyInAppPurchaseResult: error in message format! Message: '" + p_message + "'");
        }
	}
}
