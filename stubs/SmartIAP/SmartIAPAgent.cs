// Stand-in for the SmartIAP in-app purchase plug-in (SmartIAPAgent): the static events the plug-in raises; SmartIAP raises them.
using System;

public static class SmartIAPAgent
{
	public static event Action<bool, string> OnBillingSupported;
	public static event Action<string> OnCompletedTransactionsFailedToRestore;
	public static event Action OnCompletedTransactionsRestored;
	public static event Action<string> OnFailedToPostReceipt;
	public static event Action<string> OnItemAlreadyOwned;
	public static event Action<string> OnItemDataFailed;
	public static event Action OnItemDataReady;
	public static event Action<string> OnOwnedItemReported;
	public static event Action<string> OnPurchaseCancelled;
	public static event Action<string> OnPurchaseCancelledByStore;
	public static event Action<SmartIAPReceipt> OnPurchaseCompleted;
	public static event Action<string, string> OnPurchaseFailed;
	public static event Action<string> OnReceiptPosted;
	public static event Action<SmartIAPStoreType> OnStoreDetected;
	public static event Action<bool, string> OnSubscriptionSupported;

	internal static void Raise_BillingSupported(bool supported, string response) { if (OnBillingSupported != null) OnBillingSupported(supported, response); }
	internal static void Raise_StoreDetected(SmartIAPStoreType store) { if (OnStoreDetected != null) OnStoreDetected(store); }
	internal static void Raise_PurchaseCancelled(string sku) { if (OnPurchaseCancelled != null) OnPurchaseCancelled(sku); }
	internal static void Raise_PurchaseCompleted(SmartIAPReceipt r) { if (OnPurchaseCompleted != null) OnPurchaseCompleted(r); }
	internal static void Raise_ReceiptPosted(string response) { if (OnReceiptPosted != null) OnReceiptPosted(response); }
	internal static void Raise_FailedToPostReceipt(string err) { if (OnFailedToPostReceipt != null) OnFailedToPostReceipt(err); }
}
