using UnityEngine;

/// <summary>
/// Gives the scene's object of type T, found again once the one it held has been destroyed, as a
/// level load does.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T c_instance;

	public static T Instance{
		get{
			if(c_instance == null)
				c_instance = FindObjectOfType(typeof(T)) as T;
			return c_instance;
		}
	}
}
