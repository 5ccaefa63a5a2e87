using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : UnityEngine.Component
	{
		public bool enabled { get; set; }
		public Material material { get; set; }
		public Material[] materials { get; set; }
	}
}
