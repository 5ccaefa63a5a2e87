// Stand-in for UnityEngine.KeyCode (Unity engine): the key codes src/ reads.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		J, K, L, M
	}
}
