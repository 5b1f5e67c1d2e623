// Stand-in for the Unity engine: its objects, components and player loop, with no renderer, no
// scene files and no physics. A host (the example program, a test) makes the objects a scene
// would hold, sets their fields, and runs frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	/// <summary>
	/// The engine's part: one call of Frame runs one frame, in Unity's order of callbacks.
	/// </summary>
	public static class Engine {
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> unawake = new List<MonoBehaviour>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static bool levelAsked;

		/// <summary>
		/// Drops every object and clears time, input, prefs and the settings the host made.
		/// </summary>
		public static void Reset () {
			objects.Clear();
			unawake.Clear();
			doomed.Clear();
			levelAsked = false;
			Time.time = 0;
			Time.deltaTime = 0;
			Input.touches = new Touch[0];
			Input.mouseButtonDown = false;
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			Application.loadedLevel = -1;
			Application.quitCalled = false;
			Application.internetReachability = NetworkReachability.NotReachable;
			Screen.width = 1280;
			Screen.height = 800;
			Screen.sleepTimeout = 0;
			Handheld.movie = null;
			AudioListener.volume = 1;
			GUI.drawn.Clear();
		}

		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// As after a scene load: every new component of an active object wakes, then starts.
			List<MonoBehaviour> ready = unawake.FindAll(c => c.gameObject.activeInHierarchy);
			unawake.RemoveAll(ready.Contains);
			foreach (MonoBehaviour c in ready) Call(c, "Awake");
			foreach (MonoBehaviour c in ready) Call(c, "Start");
			Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (MonoBehaviour c in Live()) c.RunDue(false);
			Broadcast("LateUpdate");
			GUI.BeginPass();
			Broadcast("OnGUI");
			foreach (MonoBehaviour c in Live()) c.RunDue(true);
			foreach (GameObject o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (levelAsked) {
				levelAsked = false;
				foreach (GameObject o in objects.ToArray()) {
					if (!o.Root().keep) Kill(o);
				}
			}
			Input.touches = new Touch[0];
			Input.mouseButtonDown = false;
		}

		internal static void Broadcast (string method) {
			foreach (MonoBehaviour c in Live()) Call(c, method);
		}

		/// <summary>
		/// Started components of active objects, in the order their objects were made.
		/// </summary>
		static List<MonoBehaviour> Live () {
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject o in objects) {
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.components) {
					if (c is MonoBehaviour && !unawake.Contains((MonoBehaviour)c)) live.Add((MonoBehaviour)c);
				}
			}
			return live;
		}

		/// <summary>
		/// Calls a method by name, private ones too, unless its object is gone or inactive.
		/// </summary>
		internal static object Call (Component c, string method) {
			if (!c || !c.gameObject.activeInHierarchy) return null;
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return null;
			try {
				return m.Invoke(c, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		static void Kill (GameObject o) {
			if (o.destroyed) return;
			o.destroyed = true;
			foreach (Component c in o.components) c.destroyed = true;
			objects.Remove(o);
			foreach (GameObject child in objects.ToArray()) {
				if (child.transform.parent == o.transform) Kill(child);
			}
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// An object tests true when it is there and not destroyed.
		/// </summary>
		public static implicit operator bool (Object exists) {
			return !ReferenceEquals(exists, null) && !exists.destroyed;
		}

		public static void Destroy (Object obj) {
			if (obj is GameObject) Engine.doomed.Add((GameObject)obj);
		}

		public static void DestroyObject (Object obj) {
			Destroy(obj);
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).keep = true;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) {
			active = value;
		}

		internal GameObject Root () {
			return transform.parent == null ? this : transform.parent.gameObject.Root();
		}

		/// <summary>
		/// The new component wakes and starts in the next frame, after the host has set its fields.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.unawake.Add(c as MonoBehaviour);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}

		public Component GetComponent (string type) {
			return components.Find(c => c.GetType().Name == type);
		}

		public void SendMessage (string methodName) {
			foreach (Component c in components.ToArray()) {
				if (c is MonoBehaviour) Engine.Call(c, methodName);
			}
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.activeInHierarchy && o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find(o => o.activeInHierarchy && o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent (string type) {
			return gameObject.GetComponent(type);
		}

		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// A pending Invoke (method) or a suspended coroutine (routine), due at a time or at the end
		/// of the frame.
		/// </summary>
		class Pending {
			public string method;
			public IEnumerator routine;
			public float due;
			public float repeat = -1;
			public bool endOfFrame;
		}

		readonly List<Pending> pending = new List<Pending>();

		public void Invoke (string methodName, float time) {
			InvokeRepeating(methodName, time, -1);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			pending.Add(new Pending { method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		/// <summary>
		/// Runs the named coroutine at once, up to its first yield.
		/// </summary>
		public void StartCoroutine (string methodName) {
			Resume(new Pending { routine = (IEnumerator)Engine.Call(this, methodName) });
		}

		void Resume (Pending p) {
			if (!p.routine.MoveNext()) return;
			WaitForSeconds wait = p.routine.Current as WaitForSeconds;
			p.endOfFrame = wait == null;
			p.due = wait == null ? 0 : Time.time + wait.seconds;
			pending.Add(p);
		}

		internal void RunDue (bool endOfFrame) {
			foreach (Pending p in pending.ToArray()) {
				if (p.endOfFrame != endOfFrame || p.due > Time.time) continue;
				if (p.routine != null) {
					pending.Remove(p);
					Resume(p);
				} else {
					if (p.repeat < 0) pending.Remove(p);
					else p.due += p.repeat;
					Engine.Call(this, p.method);
				}
			}
		}

		public static void print (object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// A new parent keeps the child where it stands; from then on the child follows it.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform = value;
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>
		/// Moves along the object's own axes.
		/// </summary>
		public void Translate (float x, float y, float z) {
			position = position + rotation * new Vector3(x, y, z);
		}

		public void LookAt (Vector3 worldPosition, Vector3 worldUp) {
			rotation = Quaternion.LookRotation(worldPosition - position, worldUp);
		}

		public void DetachChildren () {
			foreach (GameObject o in Engine.objects) {
				if (o.transform.parent == this) o.transform.parent = null;
			}
		}
	}
}
