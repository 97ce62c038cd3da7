// Stand-in for the Unity engine: only the members that this project's code calls. It draws,
// plays and simulates nothing; example/Program.cs runs the scene's frames as the engine would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		bool destroyed;

		// As in Unity, an object counts as false once it is destroyed.
		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}

		public static void Destroy(Object obj) {
			obj.destroyed = true;
			GameObject go = obj as GameObject;
			if (go != null) {
				go.SendMessage("OnDestroy");
				GameObject.scene.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
	}

	public class GameObject : Object {
		// Every object of the loaded scenes, for the start to run and unload.
		public static readonly List<GameObject> scene = new List<GameObject>();
		// Set by DontDestroyOnLoad: the object outlives the next scene load.
		public bool kept;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			scene.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Awake runs when a behaviour is added to an active object, or when its object is activated.
		public void SetActive(bool value) {
			active = value;
			if (active) {
				foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().Where(m => !m.awoken).ToList()) {
					m.awoken = true;
					Call(m, "Awake");
				}
			}
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			SetActive(active);
			return c;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		// Calls the named method, public or not, on each behaviour of this object that has it.
		public void SendMessage(string methodName) {
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList()) {
				Call(m, methodName);
			}
		}

		static void Call(MonoBehaviour m, string methodName) {
			MethodInfo method = m.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method != null) {
				method.Invoke(m, null);
			}
		}
	}

	public class Transform : Component {
		public Vector3 position;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public void SetParent(Transform newParent) {
			parent = newParent;
			newParent.children.Add(this);
		}

		public Transform GetChild(int index) {
			return children[index];
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString() {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public class Camera : Behaviour {
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			return bools.ContainsKey(name) && bools[name];
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool mute;

		public void Play() {
		}
	}

	// The start sets deltaTime for each frame.
	public static class Time {
		public static float deltaTime, timeScale = 1f;
	}

	public static class Mathf {
		public static float Floor(float f) {
			return (float)Math.Floor(f);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		// The scene asked for; the start loads it once the current tap is done.
		public static string levelToLoad;

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}
	}

	// Saved prefs, a "key value" line each, in a file of the user's outside the game's folder.
	public static class PlayerPrefs {
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "zombie-shooter.prefs");

		static Dictionary<string, int> Read() {
			if (!File.Exists(path)) {
				return new Dictionary<string, int>();
			}
			return File.ReadAllLines(path).Select(l => l.Split(' ')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]));
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllLines(path, prefs.Select(kv => kv.Key + " " + kv.Value));
		}

		public static void DeleteAll() {
			File.Delete(path);
		}
	}

	public class HeaderAttribute : Attribute {
		public HeaderAttribute(string header) {
		}
	}
}
