using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		public static void SetInt(string key, int value) { }
	}
}
