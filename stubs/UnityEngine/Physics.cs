using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { throw new System.NotImplementedException(); }
	}
}
