// Stand-in for UnityEngine.BoxCollider (Unity engine): a box of the given local center and size.
namespace UnityEngine
{
	public class BoxCollider : UnityEngine.Collider
	{
		Vector3 m_Size = Vector3.one;

		public Vector3 center { get; set; }
		public Vector3 size { get { return m_Size; } set { m_Size = value; } }
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return m_Size; } }
	}
}
