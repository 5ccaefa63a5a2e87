using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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
