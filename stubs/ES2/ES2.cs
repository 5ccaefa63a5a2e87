// Stand-in for Easy Save 2 (ES2): values saved under "file?tag=name" in files under Application.persistentDataPath
// (each file a JSON object of tag -> value text).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class ES2
{
	public static bool Exists(string identifier)
	{
		string file, tag;
		Split(identifier, out file, out tag);
		return File.Exists(file) && (tag == null || Read(file).ContainsKey(tag));
	}

	public static T Load<T>(string identifier)
	{
		string file, tag;
		Split(identifier, out file, out tag);
		string text;
		if (!File.Exists(file) || !Read(file).TryGetValue(tag ?? "", out text))
		{
			throw new FileNotFoundException("ES2: nothing saved at " + identifier);
		}
		// Only IConvertible types load here; Easy Save 2 also loads Unity types and collections.
		return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
	}

	public static void Save<T>(T param, string identifier)
	{
		string file, tag;
		Split(identifier, out file, out tag);
		Dictionary<string, string> data = File.Exists(file) ? Read(file) : new Dictionary<string, string>();
		data[tag ?? ""] = Convert.ToString(param, CultureInfo.InvariantCulture);
		File.WriteAllText(file, JsonSerializer.Serialize(data));
	}

	static Dictionary<string, string> Read(string file)
	{
		return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file));
	}

	static void Split(string identifier, out string file, out string tag)
	{
		int q = identifier.IndexOf('?');
		tag = null;
		if (q >= 0)
		{
			foreach (string part in identifier.Substring(q + 1).Split('&'))
			{
				// Other parameters such as encrypt or password are ignored, unlike Easy Save 2.
				if (part.StartsWith("tag=")) tag = part.Substring(4);
			}
		}
		string dir = Application.persistentDataPath;
		Directory.CreateDirectory(dir);
		file = Path.Combine(dir, q >= 0 ? identifier.Substring(0, q) : identifier);
	}
}
