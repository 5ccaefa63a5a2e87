using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RPC : Attribute
	{
		public RPC() { }
	}
}
