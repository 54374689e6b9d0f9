// Stand-in for the Unity engine (UnityEngine): a plain runtime that lets the game's scripts run
// here. Not the engine: no rendering, physics, audio or editor; only what the scripts call, and
// Host, the side that the example program drives (frames, keys held, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		public static implicit operator bool (Object o) { return o != null; }

		// Objects marked here stay when a scene loads.
		public static void DontDestroyOnLoad (GameObject o) { o.persistent = true; }
	}

	public class GameObject : Object {
		readonly List<Component> components = new List<Component>();
		internal bool persistent;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour) Host.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T> () where T : Component { return GetComponents<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T>().ToArray(); }

		public static GameObject Find (string name) { return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		// Calls the method on each behaviour of an active object; an IEnumerator it returns runs as a coroutine.
		public void SendMessage (string method, object value = null) {
			if (!activeInHierarchy) return;
			foreach (var behaviour in GetComponents<MonoBehaviour>()) {
				var m = behaviour.GetType().GetMethod(method, Host.flags);
				if (m != null) Host.Invoke(behaviour, m, value);
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage (string method, object value = null) { gameObject.SendMessage(method, value); }
		public override string ToString () { return GetType().Name; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public override string ToString () { return base.ToString() + (enabled ? " on" : " off"); }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the routine at once up to its first yield.
		public Coroutine StartCoroutine (IEnumerator routine) {
			var coroutine = new Coroutine { routine = routine, owner = this };
			Host.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine (string method) {
			return StartCoroutine((IEnumerator)GetType().GetMethod(method, Host.flags).Invoke(this, null));
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float wait;
		internal int frame;
		internal bool done;

		internal void Step () {
			try {
				done = !routine.MoveNext();
			} catch (Exception e) {
				Host.Report(e);
				done = true;
			}
			wait = !done && routine.Current is WaitForSeconds w ? w.seconds : 0;
			frame = Host.frameCount;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class HideInInspectorAttribute : Attribute {
	}

	/// <summary>
	/// The engine's host side: the example program runs frames and loads scenes through it.
	/// </summary>
	public static class Host {
		public static Action<int> BuildScene;				// makes scene n's objects
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool quit;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frameCount;
		internal static int? pendingScene;
		internal static float clock;
		internal const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		// One frame: Start once, FixedUpdate (not while time stands) and Update for each enabled
		// behaviour of an active object, then coroutines; a scene asked for loads at the end.
		public static void Frame (float seconds) {
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			clock += Time.deltaTime;
			var live = behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy).ToList();
			foreach (var b in live.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			if (Time.deltaTime > 0) foreach (var b in live) Call(b, "FixedUpdate");
			foreach (var b in live) Call(b, "Update");
			foreach (var c in coroutines.ToList()) {
				if (c.done || c.frame == frameCount) continue;
				c.wait -= Time.deltaTime;
				if (c.wait <= 0) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			if (pendingScene != null) Load(pendingScene.Value);
		}

		// Every object of the old scene goes with its coroutines; the builder makes the new one.
		public static void Load (int scene) {
			pendingScene = null;
			objects.RemoveAll(o => !o.persistent);
			behaviours.RemoveAll(b => !b.gameObject.persistent);
			foreach (var c in coroutines.Where(c => !c.owner.gameObject.persistent)) c.done = true;
			coroutines.RemoveAll(c => c.done);
			Application.loadedLevel = scene;
			Time.timeSinceLevelLoad = 0;
			BuildScene(scene);
			Console.WriteLine("Scene " + scene + " loaded");
		}

		static void Call (MonoBehaviour b, string method) {
			var m = b.GetType().GetMethod(method, flags, null, Type.EmptyTypes, null);
			if (m != null) Invoke(b, m, null);
		}

		internal static void Invoke (MonoBehaviour b, MethodInfo m, object value) {
			try {
				if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }) is IEnumerator routine) b.StartCoroutine(routine);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			}
		}

		// As in Unity, a script's exception is logged and the frame goes on.
		internal static void Report (Exception e) { Console.WriteLine("Exception: " + e); }
	}
}
