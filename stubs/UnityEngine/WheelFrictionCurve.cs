// Stand-in for UnityEngine.WheelFrictionCurve (Unity engine): friction values, held.
namespace UnityEngine
{
	public struct WheelFrictionCurve
	{
		public float extremumSlip { get; set; }
		public float extremumValue { get; set; }
		public float asymptoteSlip { get; set; }
		public float asymptoteValue { get; set; }
		public float stiffness { get; set; }
	}
}
