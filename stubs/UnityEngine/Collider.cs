using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : UnityEngine.Component
	{
		public bool enabled { get; set; }
	}
}
