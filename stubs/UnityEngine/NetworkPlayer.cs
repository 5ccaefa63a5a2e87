using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct NetworkPlayer
	{
		public string ipAddress { get; }
	}
}
