// Base of the outside-service stand-ins below: each service is one object, made the first time it
// is asked for and kept across scene loads, as the plug-ins keep theirs.
using UnityEngine;

public class Service<T> : MonoBehaviour where T : Service<T>, new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (!instance)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
				DontDestroyOnLoad(instance);
			}
			return instance;
		}
	}
}
