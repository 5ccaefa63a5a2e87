using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct JointSpring
	{
		public float damper;
		public float spring;
	}
}
