// Stand-in for UnityEngine.NetworkView (Unity's old networking): RPCs go through Network's transport to the view of the same
// view ID on the targets of the RPCMode (All includes this peer). Views are numbered in the order they are made.
namespace UnityEngine
{
	public class NetworkView : UnityEngine.Behaviour
	{
		static int s_LastID;
		internal int m_ViewID = ++s_LastID;

		public void RPC(string name, RPCMode mode, params object[] args)
		{
			Network.Send(this, name, mode, args);
		}
	}
}
