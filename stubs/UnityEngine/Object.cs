// Engine stand-in: Unity's object model, without rendering or physics.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool(Object obj) => obj is not null && !obj.destroyed;

		// Copies the object, its children and their components.
		public static GameObject Instantiate(GameObject original) {
			Engine.building++;
			GameObject copy = original.Copy(null);
			copy.name += "(Clone)";
			copy.transform.position = original.transform.position;
			Engine.building--;
			Engine.Refresh(copy);
			return copy;
		}

		// Gone at the end of the frame.
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public Transform transform { get; }

		public GameObject(string name = "New Game Object") {
			this.name = name;
			transform = new RectTransform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			active = value;
			Engine.Refresh(this);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Refresh(this);
			return component;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() {
			if (!activeInHierarchy)
				return default;
			T found = GetComponent<T>();
			foreach (Transform child in transform)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		// Active objects only.
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, SendMessageOptions.RequireReceiver);

		public void SendMessageUpwards(string methodName, SendMessageOptions options) {
			bool found = false;
			for (Transform t = transform; t != null; t = t.parent)
				found |= Engine.Send(t.gameObject, methodName, null, SendMessageOptions.DontRequireReceiver);
			Engine.Report(found, methodName, options);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) => Engine.Report(Broadcast(methodName), methodName, options);

		bool Broadcast(string methodName) {
			bool found = Engine.Send(this, methodName, null, SendMessageOptions.DontRequireReceiver);
			foreach (Transform child in transform)
				found |= child.gameObject.Broadcast(methodName);
			return found;
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name) { active = active };
			copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			copy.transform.localScale = transform.localScale;
			((RectTransform)copy.transform).sizeDelta = ((RectTransform)transform).sizeDelta;
			foreach (Component c in components.Skip(1))
				copy.components.Add(c.CloneFor(copy));
			foreach (Transform child in transform)
				child.gameObject.Copy(copy.transform);
			return copy;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

		/// <summary>
		/// MemberwiseClone copies field values as they stand, so the copy's references to objects,
		/// lists and arrays point at the same ones as the original's. Unity's Instantiate instead
		/// points references inside the copied hierarchy at the copies and duplicates serialized
		/// lists and arrays.
		/// </summary>
		internal virtual Component CloneFor(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get => isEnabled;
			set { isEnabled = value; Engine.Refresh(gameObject); }
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, live;

		public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

		public void InvokeRepeating(string methodName, float time, float repeatRate) =>
			Engine.calls.Add(new Engine.Call { owner = this, method = methodName, at = Engine.now + time, rate = repeatRate });

		// Runs to the first yield now; null, WaitForSeconds and WaitForEndOfFrame resume it later.
		public void StartCoroutine(System.Collections.IEnumerator routine) => Engine.Resume(new Engine.Routine { owner = this, body = routine });

		public static void print(object message) => Debug.Log(message);

		internal override Component CloneFor(GameObject owner) {
			MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
			copy.awoken = copy.started = copy.live = false;
			return copy;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame { }
}
