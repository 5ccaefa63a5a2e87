using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : UnityEngine.Object
	{
		public Vector2 texelSize { get; }
	}
}
