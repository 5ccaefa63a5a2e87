using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct ContactPoint
	{
		public Vector3 normal { get; }
		public Vector3 point { get; }
	}
}
