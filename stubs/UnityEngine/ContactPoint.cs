// Stand-in for UnityEngine.ContactPoint (Unity engine): a contact's point and normal (pointing toward thisCollider).
namespace UnityEngine
{
	public struct ContactPoint
	{
		internal ContactPoint(Vector3 p, Vector3 n, Collider self, Collider other) : this() { point = p; normal = n; thisCollider = self; otherCollider = other; }
		public Vector3 point { get; private set; }
		public Vector3 normal { get; private set; }
		public Collider thisCollider { get; private set; }
		public Collider otherCollider { get; private set; }
	}
}
