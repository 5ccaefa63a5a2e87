using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : UnityEngine.Object
	{
		public Texture GetTexture(int nameID) { throw new System.NotImplementedException(); }
		public void SetTexture(string propertyName, Texture texture) { }
		public Color color { get; set; }
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }
	}
}
