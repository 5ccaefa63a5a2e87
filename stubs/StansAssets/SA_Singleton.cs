// Stand-in for Stan's Assets SA_Singleton<T>: the one component T, found in the scene or made on a kept GameObject.
using UnityEngine;

public abstract class SA_Singleton<T> : UnityEngine.MonoBehaviour where T : UnityEngine.MonoBehaviour
{
	static T _instance;

	public static T Instance { get { return instance; } }
	public static T instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = Object.FindObjectOfType(typeof(T)) as T;
				if (_instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					_instance = go.AddComponent<T>();
				}
			}
			return _instance;
		}
	}
}
