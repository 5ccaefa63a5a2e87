using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples
{
	public class BTooth : UnityEngine.MonoBehaviour
	{
		public static void BT_Disconnect() { }
		public static void ConnectServer() { }
		public static void CreateServer() { }
	}
}
