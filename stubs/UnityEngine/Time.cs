// Stand-in for UnityEngine.Time (Unity engine): the clocks of the player loop (Host.Frame); a frame lasts 1/30 s, scaled by timeScale.
using System;

namespace UnityEngine
{
	public class Time
	{
		internal const float s_FrameTime = 1f / 30f;
		public static float deltaTime { get; internal set; } = s_FrameTime;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get; set; } = 1f;
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}
}
