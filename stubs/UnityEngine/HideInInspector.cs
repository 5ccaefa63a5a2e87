// Stand-in for UnityEngine.HideInInspector (Unity engine): an editor marker with no effect here.
using System;

namespace UnityEngine
{
	public class HideInInspector : Attribute
	{
		public HideInInspector() { }
	}
}
