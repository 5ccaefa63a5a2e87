using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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
}
