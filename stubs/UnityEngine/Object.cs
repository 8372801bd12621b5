// Stand-in for the engine (UnityEngine): not the engine, only the members that src/ calls, with their
// real behaviour on a scene kept in memory and nothing drawn.
using System.Collections;
using System.Collections.Generic;

#pragma warning disable 660, 661
namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		internal virtual bool gone { get { return destroyed; } }

		// A destroyed object counts as null, as in the engine.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.gone; }
		public static bool operator ==(Object a, Object b) { return (!a && !b) || ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }

		/// <summary>Copies the original's object with its components and children into the scene, and runs Awake.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			int first = Engine.scene.Count;
			GameObject copy = source.Copy(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Awake(Engine.scene.GetRange(first, Engine.scene.Count - first));
			return original is GameObject ? copy as T : copy.components[source.components.IndexOf(original as Component)] as T;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

		/// <summary>
		/// A component passed here throws on the cast, unlike Unity, which keeps the component's
		/// object.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		public GameObject gameObject { get { return this; } }
		internal bool activeSelf = true, kept;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		/// <summary>Active in the hierarchy.</summary>
		public bool active { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.active); } }

		/// <summary>
		/// Only a flag is set, and a new script's Awake waits for the next Frame. Unity instead
		/// runs Awake and OnEnable at once on activation.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			if (component is Transform) {
				components.Remove(transform);
				transform = component as Transform;
			}
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component component in components)
				if (component is T found) return found;
			return default(T);
		}

		public T GetComponentInChildren<T>() {
			T found = active ? GetComponent<T>() : default(T);
			foreach (Transform child in transform.children)
				if (found == null) found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>Active objects only, in the scene and among those kept across loads.</summary>
		public static GameObject Find(string name) {
			return Engine.scene.Find(go => go.name == name && go.active);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.scene.FindAll(go => go.tag == tag && go.active).ToArray();
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = (GameObject)MemberwiseClone();
			copy.kept = false;
			copy.components = components.ConvertAll(component => component.Copy(copy));
			copy.transform = copy.GetComponent<Transform>();
			copy.transform.children = new List<Transform>();
			copy.transform.parentTransform = parent;
			parent?.children.Add(copy.transform);
			Engine.scene.Add(copy);
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void Remove() {
			destroyed = true;
			Engine.scene.Remove(this);
			foreach (Transform child in transform.children) child.gameObject.Remove();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool gone { get { return gameObject.destroyed; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public T GetComponentInParent<T>() {
			T found = GetComponent<T>();
			return found != null || transform.parent == null ? found : transform.parent.GetComponentInParent<T>();
		}

		internal Component Copy(GameObject owner) {
			// A memberwise copy: references the original component holds to its own children still
			// point at the originals. Unity points such references at the copies.
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;
		/// <summary>
		/// A plain field, so toggling it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;

		/// <summary>Runs at once up to the first yield, then on from frame to frame.</summary>
		public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

		public void StopAllCoroutines() { Engine.routines.RemoveAll(routine => routine.owner == this); }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		internal Quaternion rotation = Quaternion.identity;
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();

		/// <summary>Keeps the world position, as the engine does.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position {
			// Parent rotation is ignored here, unlike Unity: the world position is simply the
			// parent's position plus localPosition.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

		/// <summary>Along the object's own axes, turned by its rotation.</summary>
		public void Translate(Vector3 translation) {
			double angle = rotation.z * System.Math.PI / 180, cos = System.Math.Cos(angle), sin = System.Math.Sin(angle);
			localPosition += new Vector3((float)(translation.x * cos - translation.y * sin), (float)(translation.x * sin + translation.y * cos), translation.z);
		}
	}

	public class RectTransform : Transform { }
}
