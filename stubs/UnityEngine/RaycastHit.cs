// Stand-in for UnityEngine.RaycastHit (Unity engine): what a raycast hit.
namespace UnityEngine
{
	public struct RaycastHit
	{
		internal RaycastHit(Collider c, Vector3 p, Vector3 n, float d) : this() { collider = c; point = p; normal = n; distance = d; }
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; private set; }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}
}
