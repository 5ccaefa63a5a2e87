// Stand-in for UnityEngine.WaitForSeconds (Unity engine): a coroutine yielding it resumes once that much game time has passed.
using System;

namespace UnityEngine
{
	public class WaitForSeconds : UnityEngine.YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
}
