// Stand-in for UnityEngine.Collision (Unity engine): the other side of a contact, as OnCollisionEnter receives it.
namespace UnityEngine
{
	public class Collision
	{
		internal Collision(Collider other, ContactPoint contact)
		{
			collider = other;
			contacts = new ContactPoint[] { contact };
		}
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public ContactPoint[] contacts { get; private set; }
	}
}
