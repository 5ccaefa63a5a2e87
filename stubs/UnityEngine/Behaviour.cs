using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : UnityEngine.Component
	{
		public bool enabled { get; set; }
	}
}
