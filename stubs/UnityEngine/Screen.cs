// Stand-in for UnityEngine.Screen (Unity engine): a fixed 1280x720 landscape screen.
using System;

namespace UnityEngine
{
	public class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}
}
