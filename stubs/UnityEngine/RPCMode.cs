// Stand-in for UnityEngine.RPCMode (Unity's old networking): who receives an RPC.
namespace UnityEngine
{
	public enum RPCMode
	{
		Server, Others, All
	}
}
