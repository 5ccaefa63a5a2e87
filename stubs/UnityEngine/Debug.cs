using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Debug
	{
		public static void Log(object message) { }
	}
}
