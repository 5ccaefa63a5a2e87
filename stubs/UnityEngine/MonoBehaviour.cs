using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : UnityEngine.Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { throw new System.NotImplementedException(); }
		public static void print(object message) { }
	}
}
