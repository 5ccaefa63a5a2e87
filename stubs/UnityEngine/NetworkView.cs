using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class NetworkView : UnityEngine.Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args) { }
	}
}
