using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : UnityEngine.Behaviour
	{
		public AudioSource() { }
		public void Play() { }
		public void Stop() { }
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public float maxDistance { get; set; }
		public float minDistance { get; set; }
		public float pitch { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }
		public float volume { get; set; }
	}
}
