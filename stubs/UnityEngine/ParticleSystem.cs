using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class ParticleSystem : UnityEngine.Component
	{
		public float startSize { get; set; }
	}
}
