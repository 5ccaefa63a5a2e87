// Stand-in for UnityEngine.Resources (Unity engine): Load asks Host.LoadPrefab for prefabs (made as assets, outside the scene),
// then reads Resources/<path>.xml|.txt|.bytes beside the program as a TextAsset, else gives a blank placeholder named after the file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Resources
	{
		static Dictionary<string, Object> s_Loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			string key = path + "|" + type.FullName;
			if (s_Loaded.TryGetValue(key, out Object cached) && cached != null)
				return cached;
			Object o = Find(path, type);
			if (o != null)
				s_Loaded[key] = o;
			return o;
		}

		static Object Find(string path, Type type)
		{
			if (type.IsAssignableFrom(typeof(GameObject)) && Host.LoadPrefab != null)
			{
				Object prefab;
				bool making = GameObject.s_MakingAssets;
				GameObject.s_MakingAssets = true;
				try
				{
					prefab = Host.LoadPrefab(path);
				}
				finally
				{
					GameObject.s_MakingAssets = making;
				}
				if (prefab is GameObject go)
				{
					MakeAsset(go);
					return go;
				}
				if (prefab != null && type.IsInstanceOfType(prefab))
					return prefab;
			}
			if (type.IsAssignableFrom(typeof(TextAsset)))
				foreach (string ext in new[] { ".xml", ".XML", ".txt", ".bytes" })
				{
					string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
					if (File.Exists(file))
						return new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
				}
			if (type == typeof(TextAsset))
				return null;
			Object blank;
			if (type.IsAssignableFrom(typeof(Texture2D)))
				blank = new Texture2D(1, 1);
			else if (type == typeof(GameObject))
			{
				Debug.LogWarning("Resources.Load: no prefab " + path);
				blank = new GameObject(Path.GetFileName(path), false);
			}
			else
				blank = (Object)Activator.CreateInstance(type, true);
			blank.name = Path.GetFileName(path);
			return blank;
		}

		// A prefab made in the scene by mistake leaves it: prefabs are assets, never live.
		static void MakeAsset(GameObject go)
		{
			go.m_IsAsset = true;
			GameObject.s_Scene.Remove(go);
			foreach (Transform child in go.transform.m_Children)
				MakeAsset(child.gameObject);
		}
	}
}
