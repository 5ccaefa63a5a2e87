using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GUITexture : UnityEngine.GUIElement
	{
		public Rect pixelInset { get; set; }
	}
}
