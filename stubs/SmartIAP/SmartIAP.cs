// Stand-in for the SmartIAP in-app purchase plug-in (SmartIAP): no billing service. The store (Google Play) is detected and
// billing reported supported on the first frame; every purchase answers unpaid (cancelled), nothing is ever completed.
// TEST SWITCHES: only tests may set the Test* fields below; nothing in stubs/, src/ or example/ sets them.
//   TestPaid: a purchase completes with a receipt (order id TestOrderId, or a made-up one); the receipt is then posted with
//   the answer TestReceiptResponse, or posting fails when it is null.  TestNoBilling: no billing service; nothing is reported.
using System;
using UnityEngine;

public class SmartIAP : UnityEngine.MonoBehaviour
{
	public static bool TestPaid;
	public static bool TestNoBilling;
	public static string TestOrderId;
	public static string TestReceiptResponse;

	static SmartIAP _instance;

	public static SmartIAP Instance()
	{
		if (_instance == null)
		{
			GameObject go = new GameObject("SmartIAP");
			DontDestroyOnLoad(go);
			_instance = go.AddComponent<SmartIAP>();
		}
		return _instance;
	}
	void Start()
	{
		if (TestNoBilling)
			return;
		SmartIAPAgent.Raise_StoreDetected(SmartIAPStoreType.GooglePlay);
		SmartIAPAgent.Raise_BillingSupported(true, "Setup successful.");
	}
	public void Purchase(string sku)
	{
		if (!TestPaid)
		{
			SmartIAPAgent.Raise_PurchaseCancelled(sku);
			return;
		}
		SmartIAPReceipt r = new SmartIAPReceipt();
		r.sku = sku;
		r.purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		r.orderId = TestOrderId ?? "GPA." + Guid.NewGuid().ToString("N").Substring(0, 20);
		r.purchaseToken = Guid.NewGuid().ToString("N");
		r.developerPayload = string.Empty;
		r.originalJson = "{\"orderId\":\"" + r.orderId + "\",\"productId\":\"" + sku + "\",\"purchaseTime\":" + r.purchaseTime + "}";
		r.data = r.originalJson;
		SmartIAPAgent.Raise_PurchaseCompleted(r);
		if (TestReceiptResponse != null)
			SmartIAPAgent.Raise_ReceiptPosted(TestReceiptResponse);
		else
			SmartIAPAgent.Raise_FailedToPostReceipt("no receipt server");
	}
}
