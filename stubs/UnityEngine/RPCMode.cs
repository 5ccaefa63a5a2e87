using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RPCMode
	{
		Server, Others, All
	}
}
