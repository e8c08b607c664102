// Stand-in for the billing SDK (not its code), playing the store: the connection succeeds and product
// details arrive, but every purchase answers unpaid (failed) unless a test's own call has set
// BillingStandIn.Paid. Results reach the callers on a later frame, as a store's do.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class BillingStandIn
{
	/// <summary>Only a test sets this; nothing in the game or the start program does.</summary>
	public static bool Paid = false;

	internal static Dictionary<Type, MonoBehaviour> kept = new Dictionary<Type, MonoBehaviour>();
}

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	/// <summary>One object for each kind, kept across scene loads.</summary>
	public static T Instance
	{
		get
		{
			MonoBehaviour found;
			if (!BillingStandIn.kept.TryGetValue(typeof(T), out found) || found == null)
			{
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				found = go.AddComponent<T>();
				BillingStandIn.kept[typeof(T)] = found;
			}
			return (T)found;
		}
	}

	public static T instance
	{
		get { return Instance; }
	}

	protected void Later(Action answer)
	{
		StartCoroutine(Wait(answer));
	}

	IEnumerator Wait(Action answer)
	{
		yield return null;
		answer();
	}
}

public class UM_BillingConnectionResult
{
	public bool isSuccess;
}

public class UM_InAppProduct
{
	public string id;
	public bool IsConsumable;
}

public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}

public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
{
	public static event Action<UM_BillingConnectionResult> OnBillingConnectFinishedAction;
	public static event Action<UM_PurchaseResult> OnPurchaseFlowFinishedAction;

	public bool IsInited { get; private set; }

	public void Init()
	{
		Later(() =>
		{
			IsInited = true;
			OnBillingConnectFinishedAction?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
		});
	}

	/// <summary>The game sells only coins, so every product is consumable.</summary>
	public void Purchase(string productId)
	{
		bool paid = BillingStandIn.Paid;
		Later(() => OnPurchaseFlowFinishedAction?.Invoke(new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct { id = productId, IsConsumable = true } }));
	}
}

public class GooglePurchaseTemplate
{
	public string SKU;
}

public class BillingResult
{
	/// <summary>0 is the store's OK; 1 is a purchase left unpaid.</summary>
	public int response;
	public string message;
	public GooglePurchaseTemplate purchase;

	public bool isSuccess
	{
		get { return response == 0; }
	}
}

public class AndroidInAppPurchaseManager : SA_Singleton<AndroidInAppPurchaseManager>
{
	public static event Action<BillingResult> ActionBillingSetupFinished;
	public static event Action<BillingResult> ActionRetrieveProducsFinished;
	public static event Action<BillingResult> ActionProductPurchased;
	public static event Action<BillingResult> ActionProductConsumed;

	public void loadStore()
	{
		Later(() => ActionBillingSetupFinished?.Invoke(new BillingResult { message = "Setup successful." }));
	}

	public void retrieveProducDetails()
	{
		Later(() => ActionRetrieveProducsFinished?.Invoke(new BillingResult { message = "Products retrieved." }));
	}

	/// <summary>The store's purchase flow; in this game only a test starts it.</summary>
	public void purchase(string SKU)
	{
		bool paid = BillingStandIn.Paid;
		Later(() => ActionProductPurchased?.Invoke(new BillingResult { response = paid ? 0 : 1, message = paid ? "Purchased." : "Not paid.", purchase = new GooglePurchaseTemplate { SKU = SKU } }));
	}

	public void consume(string SKU)
	{
		Later(() => ActionProductConsumed?.Invoke(new BillingResult { message = "Consumed.", purchase = new GooglePurchaseTemplate { SKU = SKU } }));
	}
}

public static class AndroidMessage
{
	/// <summary>Prints the dialog instead of showing it.</summary>
	public static void Create(string title, string message)
	{
		Debug.Log("[dialog] " + title + ": " + message);
	}
}
