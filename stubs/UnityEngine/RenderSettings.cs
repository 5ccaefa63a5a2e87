// Stand-in for UnityEngine.RenderSettings (Unity engine): the scene's fog values, held; nothing is drawn.
namespace UnityEngine
{
	public class RenderSettings : UnityEngine.Object
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; }
	}
}
