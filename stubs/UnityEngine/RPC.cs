// Stand-in for UnityEngine.RPC (Unity's old networking): marks a method that RPCs may call.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Method)]
	public class RPC : Attribute
	{
		public RPC() { }
	}
}
