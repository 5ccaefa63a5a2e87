// Stand-in for UnityEngine.RaycastHit (Unity engine): what a raycast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal RaycastHit(Vector3 p, float d) : this() { point = p; distance = d; }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}
}
