using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class SleepTimeout
	{
		public const int NeverSleep = 0;
	}
}
