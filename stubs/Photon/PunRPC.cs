// Stand-in for Photon Unity Networking (PunRPC): marks a method that RPCs may call.
using System;

[AttributeUsage(AttributeTargets.Method)]
public class PunRPC : Attribute
{
	public PunRPC() { }
}
