// Stand-in for UnityEngine.JointSpring (Unity engine): spring values, held.
namespace UnityEngine
{
	public struct JointSpring
	{
		public float spring;
		public float damper;
	}
}
