// Stand-in for UnityEngine.WheelFrictionCurve (Unity engine): friction values, held.
namespace UnityEngine
{
	public struct WheelFrictionCurve
	{
		public float stiffness { get; set; }
	}
}
