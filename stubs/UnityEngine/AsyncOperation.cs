// Stand-in for UnityEngine.AsyncOperation (Unity engine): the progress of Application.LoadLevelAsync; done once the level is loaded.
using System;

namespace UnityEngine
{
	public class AsyncOperation : UnityEngine.YieldInstruction
	{
		internal int m_Level;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}
}
