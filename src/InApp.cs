/*
 * Shows each coin pack's amount and price in the CoinList and PriceList labels, starts a purchase
 * for a chosen pack, and credits coins when a consumable purchase succeeds. Start fills the labels
 * first, then subscribes to the purchase and billing-connection events before initializing the
 * purchase manager. Product IDs have the form "name_N", and the numeric suffix N indexes GameCoin,
 * the same table InAppManager reads.
 */
using UnityEngine;

public class InApp : MonoBehaviour {


    public GameObject CoinList;
    public GameObject PriceList;
    //价格
    private string[] Price = { "$1.99", "$2.99", "$5.99", "$9.99", "$14.99", "$49.99" };
    //商品ID
    private string[] MerchandiseID = { "coin_0", "coin_1", "coin_2", "coin_3", "coin_4", "coin_5" };


    /// <summary>
    /// Public and static so InAppManager can read it; entry i belongs to MerchandiseID[i] and
    /// Price[i], so "coin_2" grants 750000.
    /// </summary>
    public static int[] GameCoin = { 150000, 300000, 750000, 2000000, 4000000, 20000000 };



    void Start()
    {

        LoadUIDate();
        Init_GoogleMarket();

    }


    void LoadUIDate()
    {

        // The number of labels comes from CoinList's children, and child i shows GameCoin[i].
        for (int i = 0; i < CoinList.transform.childCount; i++)
		{
            // The "0,00" pattern adds the current culture's group separators, so 150000 shows as
            // "150,000" under English settings.
            CoinList.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>().text = string.Format("{0:0,00}", GameCoin[i]);
		}

        for (int i = 0; i < PriceList.transform.childCount; i++)
        {
            PriceList.transform.GetChild(i).GetComponent<UnityEngine.UI.Text>().text = Price[i];
        }
 
    }


    public void InApp_BuyGameCoin(int index)
    {

        // Indexes above the last product ID are ignored.
        if (index > MerchandiseID.Length-1) return;

        if (SA_Singleton<UM_InAppPurchaseManager>.Instance.IsInited)
        {
            SA_Singleton<UM_InAppPurchaseManager>.Instance.Purchase(MerchandiseID[index]);
        }
        else
        {
            AndroidMessage.Create("Error", "Google not yet inited");
        }

    }


    //谷歌
    private void Init_GoogleMarket()
    {

        // Removing the handler before adding it keeps a single subscription if this runs again,
        // because removing a handler that is not attached does nothing.
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction -= OnPurchaseFlowFinishedAction;
        UM_InAppPurchaseManager.OnPurchaseFlowFinishedAction += OnPurchaseFlowFinishedAction;

        UM_InAppPurchaseManager.OnBillingConnectFinishedAction += OnConnectFinished;

        SA_Singleton<UM_InAppPurchaseManager>.Instance.Init();
    }


    void OnConnectFinished(UM_BillingConnectionResult result)
    {
        // Unsubscribes itself so only one connection result is handled.
        UM_InAppPurchaseManager.OnBillingConnectFinishedAction -= OnConnectFinished;
        if (result.isSuccess)
        {
            Debug.Log("Billing init Success");
        }
        else
        {
            Debug.Log("Billing init Failed");
        }
    }


    void OnPurchaseFlowFinishedAction(UM_PurchaseResult result)
    {
        if (result.isSuccess)
        {
            Debug.Log("Product " + result.product.id + " purchase Success");

            if (result.product.IsConsumable)
            {

                // "coin_3" splits into "coin" and "3", so the pack at index 3 adds 2000000 coins.
                string[] Temp = result.product.id.Split('_');

                if (Temp.Length == 2)
                {
                    int index = 0;

                    if( int.TryParse(Temp[1], out index))
                    {
                        Global.AddUserCoin(GameCoin[index]);
                    }


                }
            }
        }
        else
        {
            Debug.Log("Product " + result.product.id + " purchase Failed");
        }
    }






}
