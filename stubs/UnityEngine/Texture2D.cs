using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : UnityEngine.Texture
	{
		public Texture2D(int width, int height) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { }
		public byte[] EncodeToPNG() { throw new System.NotImplementedException(); }
		public bool LoadImage(byte[] data) { throw new System.NotImplementedException(); }
	}
}
