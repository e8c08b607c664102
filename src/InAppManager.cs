/*
 * Runs a static Google Play billing flow. init subscribes to the purchase, consume and setup
 * events and loads the store. A successful setup requests product details, and a successful
 * retrieval sets isInited. A successful purchase is consumed by its SKU, and coins are credited
 * only when the consume succeeds, using the SKU's numeric suffix as an index into InApp.GameCoin.
 */
using UnityEngine;
using System;


public class InAppManager : MonoBehaviour {

	private static bool _isInited = false;

	/// <summary>
	/// Becomes true only after both billing setup and product retrieval succeed, and nothing here
	/// sets it back to false.
	/// </summary>
	public static bool isInited {
		get { return _isInited; }
	}


	/// <summary>
	/// LoadDataUI calls this once per process, behind its own static flag.
	/// </summary>
	public static void init() {
        UnityEngine.Debug.Log("jinru");
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased; 
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore ();
	}

	private static void OnBillingConnected(BillingResult result) {
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;

		
		if(result.isSuccess) {
            SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetriveProductsFinised;
		}	
			
	}


	private static void OnRetriveProductsFinised(BillingResult result) {
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetriveProductsFinised;
		
		if(result.isSuccess) {
			_isInited = true;
		} else {
			AndroidMessage.Create("Connection Responce", result.response.ToString() + " " + result.message);
		}
		
		
	}


	private static void OnProductConsumed(BillingResult result) {
		if(result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		} 
	}
	
	
	private static void OnProductPurchased(BillingResult result) {
        if (result.isSuccess)
        {
            OnProcessingPurchasedProduct(result.purchase);
        } 
        else
        {
            AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message);
        }
    }



	
	private static void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
    {
        // Coins are credited in OnProductConsumed, not here, so they are added only after the
        // consume succeeds.
        SA_Singleton<AndroidInAppPurchaseManager>.instance.consume(purchase.SKU);
	}
	
	
	private static void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
    {
        // The SKU "coin_5" gives the index 5, which adds 20000000 coins.
        string[] Temp = purchase.SKU.Split('_');

        if (Temp.Length == 2)
        {
            int index = 0;

            if (int.TryParse(Temp[1], out index))
            {
                Global.AddUserCoin(InApp.GameCoin[index]);
            }
        }
	}
}
