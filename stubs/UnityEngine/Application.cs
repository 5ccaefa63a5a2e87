using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Application
	{
		public static void CaptureScreenshot(string filename) { }
		public static void LoadLevel(int index) { }
		public static void LoadLevel(string name) { }
		public static AsyncOperation LoadLevelAsync(int index) { throw new System.NotImplementedException(); }
		public static void OpenURL(string url) { }
		public static void Quit() { }
		public static string dataPath { get; }
		public static NetworkReachability internetReachability { get; }
		public static string persistentDataPath { get; }
		public static int targetFrameRate { get; set; }
	}
}
