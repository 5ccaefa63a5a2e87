// Stand-in for UnityEngine.ContactPoint (Unity engine): a contact's point and normal (pointing toward the receiving collider).
namespace UnityEngine
{
	public struct ContactPoint
	{
		internal ContactPoint(Vector3 p, Vector3 n) : this() { point = p; normal = n; }
		public Vector3 point { get; private set; }
		public Vector3 normal { get; private set; }
	}
}
