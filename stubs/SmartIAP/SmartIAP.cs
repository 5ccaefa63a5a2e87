using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SmartIAP : UnityEngine.MonoBehaviour
{
	public static SmartIAP Instance() { throw new System.NotImplementedException(); }
	public void Purchase(string sku) { }
}
