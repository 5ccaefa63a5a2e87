// Stand-in for UnityEngine.Shader (Unity engine): a named shader handle and property ids; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : UnityEngine.Object
	{
		static readonly List<string> s_Properties = new List<string> { "_MainTex" };

		public static Shader Find(string name) { return new Shader { name = name }; }
		internal static string IDToProperty(int id) { return id >= 0 && id < s_Properties.Count ? s_Properties[id] : null; }
	}
}
