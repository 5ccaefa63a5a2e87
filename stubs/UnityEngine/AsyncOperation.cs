using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AsyncOperation : UnityEngine.YieldInstruction
	{
		public bool isDone { get; }
		public float progress { get; }
	}
}
