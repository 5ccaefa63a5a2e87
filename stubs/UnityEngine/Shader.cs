// Stand-in for UnityEngine.Shader (Unity engine): a named shader handle; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Shader : UnityEngine.Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}
}
