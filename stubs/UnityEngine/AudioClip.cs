// Stand-in for UnityEngine.AudioClip (Unity engine): a named sound asset; nothing is played.
namespace UnityEngine
{
	public class AudioClip : UnityEngine.Object
	{
	}
}
