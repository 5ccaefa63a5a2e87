using System;
namespace UnityEngine
{
	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }
	public class GUIElement : Behaviour { }
	public class Light : Behaviour { }
	public class ScriptableObject : Object { }
}
