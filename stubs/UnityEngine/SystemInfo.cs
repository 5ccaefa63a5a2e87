using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class SystemInfo
	{
		public static string deviceModel { get; }
		public static string graphicsDeviceName { get; }
		public static string graphicsDeviceVendor { get; }
	}
}
