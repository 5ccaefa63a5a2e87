// Stand-in for UnityEngine.Application (Unity engine): level loading through Host (at the end of the frame, or over a few frames
// for LoadLevelAsync), the data folder (GAME_DATA_DIR, default ./data), OpenURL recorded in Host.OpenedURLs, Quit as a flag,
// CaptureScreenshot writing a blank PNG.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Application
	{
		public static int loadedLevel { get; internal set; }
		public static bool quitRequested { get; private set; }
		public static int targetFrameRate { get; set; } = -1;
		public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

		public static void LoadLevel(int index) { Host.s_PendingLevel = index; }
		public static void LoadLevel(string name)
		{
			int index = Host.SceneNames == null ? -1 : Array.IndexOf(Host.SceneNames, name);
			if (index < 0)
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				LoadLevel(index);
		}
		public static AsyncOperation LoadLevelAsync(int index)
		{
			var op = new AsyncOperation { m_Level = index };
			Host.s_AsyncLoads.Add(op);
			return op;
		}

		public static void OpenURL(string url)
		{
			Host.OpenedURLs.Add(url);
			if (Host.PauseSeconds > 0f)
				Host.s_PendingPause = true;
		}

		public static void Quit() { quitRequested = true; }

		public static string persistentDataPath
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Directory.GetCurrentDirectory(), "data");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		public static string dataPath { get { return persistentDataPath; } }

		public static void CaptureScreenshot(string filename)
		{
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), new Texture2D(1, 1).EncodeToPNG());
		}
	}
}
