// Stand-in for the Unity engine: a scene of objects and scripts, run frame by frame by the host.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<MonoBehaviour> components = new List<MonoBehaviour> ();
		internal bool kept;
		public string name;
		public bool activeSelf = true;
		public Transform transform = new Transform ();

		public GameObject (string name) {
			this.name = name;
			transform.gameObject = this;
			scene.Add (this);
		}

		bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal IEnumerable<GameObject> children {
			get { return scene.Where (obj => obj.transform.parent == transform).ToArray (); }
		}

		public static GameObject Find (string name) {
			return scene.FirstOrDefault (obj => obj.name == name && obj.activeInHierarchy);
		}

		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : MonoBehaviour, new () {
			var component = new T { gameObject = this };
			components.Add (component);
			// Start runs here at once with Awake and OnEnable, unlike Unity, which defers Start to
			// just before the component's first Update.
			if (activeInHierarchy) component.Wake ();
			return component;
		}

		public void SetActive (bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (!wasActive && activeInHierarchy) Wake ();
		}

		void Wake () {
			foreach (var component in components.ToArray ()) component.Wake ();
			foreach (var child in children) if (child.activeSelf) child.Wake ();
		}

		public static void RunFrame (float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (var obj in scene.ToArray ())
				if (scene.Contains (obj) && obj.activeInHierarchy)
					foreach (var component in obj.components.ToArray ()) component.Send ("Update");
		}
	}

	public class Transform {
		public GameObject gameObject;
		public Transform parent;

		public Transform Find (string name) {
			return gameObject.children.FirstOrDefault (child => child.name == name)?.transform;
		}
	}

	public class MonoBehaviour {
		bool awake;
		public GameObject gameObject;

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		internal void Wake () {
			if (!awake) Send ("Awake");
			Send ("OnEnable");
			if (!awake) Send ("Start");
			awake = true;
		}

		internal void Send (string message) {
			// Only non-public methods are found, so a public Awake or Update is never called here,
			// unlike Unity, which calls them at any access level.
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke (this, null);
		}

		public static void Destroy (GameObject obj) {
			// Removal is immediate here, unlike Unity, which destroys at the end of the current
			// frame.
			if (!GameObject.scene.Remove (obj)) return;
			foreach (var child in obj.children) Destroy (child);
			foreach (var component in obj.components) component.Send ("OnDestroy");
		}

		public static void DontDestroyOnLoad (GameObject target) {
			target.kept = true;
		}
	}

	public class Sprite {
		public string name;
	}

	public class SpriteRenderer : MonoBehaviour {
		public Sprite sprite;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static void OpenURL (string url) {
			Debug.Log ("OpenURL " + url);
		}
	}

	// No Android device is here: the Java bridge logs each call.
	public class AndroidJavaObject {
		string className;

		public AndroidJavaObject (string className) {
			this.className = className;
		}

		public override string ToString () {
			return className;
		}

		public void Call (string methodName, params object[] args) {
			Debug.Log (className + "." + methodName + "(" + string.Join (", ", args) + ")");
		}

		public T Call<T> (string methodName, params object[] args) {
			Call (methodName, args);
			return (T)(object)this;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base (className) {
		}

		public T GetStatic<T> (string fieldName) {
			return (T)(typeof (T) == typeof (string) ? fieldName : (object)new AndroidJavaObject (this + "." + fieldName));
		}

		public T CallStatic<T> (string methodName, params object[] args) {
			Call (methodName, args);
			return (T)(object)new AndroidJavaObject (methodName);
		}
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			// Unlike Unity, the load happens at once and builds no new scene; it only destroys
			// roots that are not kept.
			foreach (var obj in GameObject.scene.ToArray ())
				if (obj.transform.parent == null && !obj.kept) MonoBehaviour.Destroy (obj);
			Debug.Log ("LoadScene " + sceneName + ", kept: " + string.Join (", ", GameObject.scene.Select (obj => obj.name)));
		}
	}
}
