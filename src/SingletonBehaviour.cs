using UnityEngine;

/// <summary>
/// The one copy of T, made on first use on a new GameObject named after T.
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T singleton;

	public static T instance {
		get {
			if (singleton == null){
				singleton = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return singleton;
		}
	}
}
