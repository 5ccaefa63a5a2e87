// Stand-in for Photon Unity Networking (Photon.MonoBehaviour): the base class of networked scripts.
namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
	}
}
