// Stand-in for UnityEngine.ParticleSystem (Unity engine): holds its settings and play state; no particles.
namespace UnityEngine
{
	public class ParticleSystem : UnityEngine.Component
	{
		public float startSize { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
