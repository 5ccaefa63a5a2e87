// Stand-in for UnityEngine.NetworkConnectionError (Unity's old networking).
namespace UnityEngine
{
	public enum NetworkConnectionError
	{
		NoError, ConnectionFailed, AlreadyConnectedToAnotherServer, CreateSocketOrThreadFailure
	}
}
