using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		MiddleCenter, MiddleLeft, MiddleRight, UpperCenter
	}
}
