// Stand-in for UnityEngine.AudioSource (Unity engine): holds its settings; no sound is made.
namespace UnityEngine
{
	public class AudioSource : UnityEngine.Behaviour
	{
		float m_Volume = 1f, m_Pitch = 1f, m_Min = 1f, m_Max = 500f;

		public AudioSource() { }
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
		public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }
		public float minDistance { get { return m_Min; } set { m_Min = value; } }
		public float maxDistance { get { return m_Max; } set { m_Max = value; } }
		public AudioRolloffMode rolloffMode { get; set; }

		/// <summary>
		/// Plays nothing, unlike Unity, which starts the clip.
		/// </summary>
		public void Play() { }
		public void Stop() { }
	}
}
