// Stand-in for UnityEngine.Collision (Unity engine): the other side of a contact, as OnCollisionEnter receives it.
namespace UnityEngine
{
	public class Collision
	{
		internal Collision(Collider other, ContactPoint contact, Vector3 relativeVelocity)
		{
			collider = other;
			contacts = new ContactPoint[] { contact };
			this.relativeVelocity = relativeVelocity;
		}
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
		public ContactPoint[] contacts { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
	}
}
