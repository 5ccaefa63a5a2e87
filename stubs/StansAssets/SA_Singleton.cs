using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class SA_Singleton<T> : UnityEngine.MonoBehaviour
{
	public static T Instance { get; }
	public static T instance { get; }
}
