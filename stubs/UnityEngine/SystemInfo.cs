// Stand-in for UnityEngine.SystemInfo (Unity engine): fixed device strings, the machine's name where one is sensible.
using System;

namespace UnityEngine
{
	public class SystemInfo
	{
		public static string deviceModel { get { return "PC " + Environment.MachineName; } }
		public static string graphicsDeviceName { get { return "Null Device"; } }
		public static string graphicsDeviceVendor { get { return "None"; } }
	}
}
