// Stand-in for UnityEngine.Touch (Unity engine): one finger on the screen, in pixels from the bottom left.
using System;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position { get; set; }
	}
}
