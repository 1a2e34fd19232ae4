// Stand-in for the SmartIAP billing plug-in. The store answers unpaid: every purchase fails, and
// SmartIAPAgent raises OnPurchaseFailed for its sku. Nothing here completes a purchase.
using System;

public class SmartIAP
{
	static SmartIAP instance;
	public static SmartIAP Instance() { return instance ?? (instance = new SmartIAP()); }

	public void Purchase(string sku)
	{
		UnityEngine.Debug.Log("[store] purchase " + sku);
		if (SmartIAPAgent.OnPurchaseFailed != null) SmartIAPAgent.OnPurchaseFailed(sku, "unpaid");
	}
}

public enum SmartIAPStoreType { GooglePlay }

public class SmartIAPReceipt
{
	public string sku, purchaseTime, orderId, purchaseToken, purchaseState, packageName, originalJson, developerPayload, data;
}

// The store's callbacks, which the game's listener adds itself to.
public static class SmartIAPAgent
{
	public static Action<bool, string> OnBillingSupported, OnSubscriptionSupported;
	public static Action OnItemDataReady, OnCompletedTransactionsRestored;
	public static Action<string> OnItemDataFailed, OnOwnedItemReported, OnPurchaseCancelled, OnItemAlreadyOwned,
		OnPurchaseCancelledByStore, OnReceiptPosted, OnFailedToPostReceipt, OnCompletedTransactionsFailedToRestore;
	public static Action<SmartIAPReceipt> OnPurchaseCompleted;
	public static Action<string, string> OnPurchaseFailed;
	public static Action<SmartIAPStoreType> OnStoreDetected;
}
