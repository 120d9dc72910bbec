// Engine stand-in: the host's part. It runs frames (Awake, OnEnable, Start, Update, OnDisable,
// invokes and coroutines), presses the mouse or a key for a frame and builds scenes through
// sceneBuilder. Triggers are the host's to deliver: SendMessage("OnTriggerEnter2D", collider).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Engine {
		public const float frameTime = 0.02f;
		// Builds the named scene: objects, components and their fields, as a scene file would.
		public static Action<string> sceneBuilder;
		public static string scene;

		internal static double now;
		internal static int building;
		internal static string nextScene;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<Call> calls = new List<Call>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Call { public MonoBehaviour owner; public string method; public double at; public float rate; }
		internal class Routine { public MonoBehaviour owner; public System.Collections.IEnumerator body; public double at; public bool endOfFrame; }

		public static void Frame() {
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started).ToList())
				if (b.live) {
					b.started = true;
					Deliver(b, "Start", null);
				}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started).ToList())
				if (b.live)
					Deliver(b, "Update", null);
			foreach (Call c in calls.Where(c => c.at <= now + 1e-4).ToList()) {
				if (c.rate < 0)
					calls.Remove(c);
				else
					c.at += c.rate;
				if (c.owner)
					Deliver(c.owner, c.method, null);
				else
					calls.Remove(c);
			}
			foreach (Routine r in routines.Where(r => !r.endOfFrame && r.at <= now + 1e-4).ToList())
				Resume(r);
			foreach (Routine r in routines.Where(r => r.endOfFrame).ToList())
				Resume(r);
			foreach (Object o in doomed.ToList())
				Remove(o);
			doomed.Clear();
			Input.mouseDown = false;
			Input.keyDown = KeyCode.None;
			if (nextScene != null)
				Load();
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / frameTime); i++)
				Frame();
		}

		// Unloads the current objects and builds the scene now.
		public static void Open(string sceneName) {
			nextScene = sceneName;
			Load();
		}

		// The mouse pressed at a screen position for one frame.
		public static void Click(Vector2 position) {
			Input.mouseDown = true;
			Input.mousePosition = position;
			Frame();
		}

		public static void Press(KeyCode key) {
			Input.keyDown = key;
			Frame();
		}

		// The first component of a type in the scene, active or not.
		public static T Find<T>() where T : Component => objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

		static void Load() {
			foreach (GameObject o in objects.ToList())
				Remove(o);
			calls.Clear();
			routines.Clear();
			scene = nextScene;
			nextScene = null;
			building++;
			sceneBuilder(scene);
			building--;
			foreach (GameObject o in objects.ToList())
				Refresh(o);
		}

		static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>();

		// Awake when an object is first active, then OnEnable or OnDisable as its state changes.
		internal static void Refresh(GameObject go) {
			if (building > 0)
				return;
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) {
				bool active = go.activeInHierarchy && !b.destroyed;
				if (active && !b.awoken) {
					b.awoken = true;
					Deliver(b, "Awake", null);
				}
				active &= b.enabled;
				if (active != b.live) {
					b.live = active;
					Deliver(b, active ? "OnEnable" : "OnDisable", null);
				}
				// Deactivating an object stops its coroutines; its invokes go on.
				if (!go.activeInHierarchy)
					routines.RemoveAll(r => r.owner == b);
			}
			foreach (Transform child in go.transform)
				Refresh(child.gameObject);
		}

		static void Remove(Object o) {
			if (o is GameObject go) {
				go.active = false;
				Refresh(go);
				foreach (Transform child in go.transform)
					Remove(child.gameObject);
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
				go.components.ForEach(c => c.destroyed = true);
			} else if (o is Component c) {
				c.destroyed = true;
				Refresh(c.gameObject);
				c.gameObject.components.Remove(c);
			}
			o.destroyed = true;
		}

		internal static void Resume(Routine r) {
			routines.Remove(r);
			if (!r.owner || !r.owner.gameObject.activeInHierarchy || !r.body.MoveNext())
				return;
			r.endOfFrame = r.body.Current is WaitForEndOfFrame;
			r.at = now + (r.body.Current is WaitForSeconds wait ? wait.seconds : 1e-3);
			routines.Add(r);
		}

		internal static bool Send(GameObject go, string method, object arg, SendMessageOptions options) {
			bool found = false;
			if (go.activeInHierarchy)
				foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
					found |= Deliver(b, method, arg);
			Report(found, method, options);
			return found;
		}

		internal static void Report(bool found, string method, SendMessageOptions options) {
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}

		// Calls a method by name, private ones too, with the argument when it takes one.
		static bool Deliver(MonoBehaviour target, string name, object arg) {
			Type type = target.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method)) {
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
				methods[(type, name)] = method;
			}
			if (method == null)
				return false;
			try {
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
			return true;
		}
	}
}
