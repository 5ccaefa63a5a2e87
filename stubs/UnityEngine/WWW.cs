using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class WWW
	{
		public WWW(string url) { }
		public WWW(string url, WWWForm form) { }
		public void LoadImageIntoTexture(Texture2D tex) { }
		public string error { get; }
		public string text { get; }
	}
}
