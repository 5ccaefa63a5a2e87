// Stand-in for the SmartIAP in-app purchase plug-in (SmartIAPReceipt): a completed purchase.
public class SmartIAPReceipt
{
	public string data;
	public string developerPayload;
	public string orderId;
	public string originalJson;
	public string packageName;
	public int purchaseState;
	public long purchaseTime;
	public string purchaseToken;
	public string sku;
}
