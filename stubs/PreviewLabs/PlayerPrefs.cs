// Stand-in for PreviewLabs.PlayerPrefs (PreviewLabs file-based PlayerPrefs): values kept in
// PreviewLabsPlayerPrefs.json under Application.persistentDataPath, written through on every set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static string FilePath
		{
			get
			{
				Directory.CreateDirectory(Application.persistentDataPath);
				return Path.Combine(Application.persistentDataPath, "PreviewLabsPlayerPrefs.json");
			}
		}

		static Dictionary<string, string> Read()
		{
			string path = FilePath;
			return File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, string> data = Read();
			data[key] = value.ToString(CultureInfo.InvariantCulture);
			// The file is written on every set, while PreviewLabs keeps values in memory until
			// Flush.
			File.WriteAllText(FilePath, JsonSerializer.Serialize(data));
		}
	}
}
