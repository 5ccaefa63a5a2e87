// Stand-in for UnityEngine.Handheld (Unity engine): a phone's vibration, which does nothing here.
using System;

namespace UnityEngine
{
	public class Handheld
	{
		public static void Vibrate() { }
	}
}
