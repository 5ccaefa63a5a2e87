using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class WaitForSeconds : UnityEngine.YieldInstruction
	{
		public WaitForSeconds(float seconds) { }
	}
}
