using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Handheld
	{
		public static void Vibrate() { }
	}
}
