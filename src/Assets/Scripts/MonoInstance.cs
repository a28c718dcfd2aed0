using UnityEngine;

// Base of the panels that keep one live instance: set when the object awakes, reads null once it is destroyed.
public class MonoInstance<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance;

	void Awake ()
	{
		instance = this as T;
	}
}
