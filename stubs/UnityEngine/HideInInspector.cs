using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
		public HideInInspector() { }
	}
}
