// Stand-in for UnityEngine.TextAsset (Unity engine): a text file loaded by Resources.Load.
using System;
using System.IO;

namespace UnityEngine
{
	public class TextAsset : UnityEngine.Object
	{
		public byte[] bytes { get; internal set; }
		public string text { get { return new StreamReader(new MemoryStream(bytes), true).ReadToEnd(); } }
		public override string ToString() { return text; }
	}
}
