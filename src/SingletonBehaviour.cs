using UnityEngine;

// The one T of the game, made on its own GameObject the first time it is asked for and kept across
// scene loads.
public class SingletonBehaviour<T> : MonoBehaviour where T : SingletonBehaviour<T> {
	static T _instance;

	public static T instance {
		get {
			if (!_instance) {
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
			}
			return _instance;
		}
	}
}
