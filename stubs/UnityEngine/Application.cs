// Stand-in for UnityEngine.Application (Unity engine): level loading through Host (at the end of the frame, or over a few frames
// for LoadLevelAsync), the data folder (GAME_DATA_DIR, default ./data), OpenURL recorded in Host.OpenedURLs, Quit as a flag,
// CaptureScreenshot writing a blank PNG.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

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
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), BlankPng());
		}

		// A 1x1 white RGBA PNG.
		static byte[] BlankPng()
		{
			var ms = new MemoryStream();
			ms.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			Chunk(ms, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 6, 0, 0, 0 });
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true))
				zs.Write(new byte[] { 0, 255, 255, 255, 255 });
			Chunk(ms, "IDAT", z.ToArray());
			Chunk(ms, "IEND", new byte[0]);
			return ms.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] head = new byte[8];
			head[0] = (byte)(data.Length >> 24); head[1] = (byte)(data.Length >> 16); head[2] = (byte)(data.Length >> 8); head[3] = (byte)data.Length;
			for (int i = 0; i < 4; i++)
				head[4 + i] = (byte)type[i];
			s.Write(head);
			s.Write(data);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= i < 8 ? head[i] : data[i - 8];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			crc ^= 0xFFFFFFFF;
			s.Write(new byte[] { (byte)(crc >> 24), (byte)(crc >> 16), (byte)(crc >> 8), (byte)crc });
		}
	}
}
