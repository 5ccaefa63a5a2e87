// Stand-in for UnityEngine.ParticleSystem (Unity engine): holds its settings; no particles.
namespace UnityEngine
{
	public class ParticleSystem : UnityEngine.Component
	{
		public float startSize { get; set; }
	}
}
