using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct WheelFrictionCurve
	{
		public float stiffness { get; set; }
	}
}
