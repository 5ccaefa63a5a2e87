using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ES2
{
	public static bool Exists(string identifier) { throw new System.NotImplementedException(); }
	public static T Load<T>(string identifier) { throw new System.NotImplementedException(); }
	public static void Save<T>(T param, string identifier) { }
}
