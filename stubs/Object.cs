// Stands in for the Unity engine: objects, game objects, components and transforms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool dead;

		// A destroyed object equals null, as in Unity.
		public static bool operator == (Object a, Object b) => a is null || a.dead ? b is null || b.dead : ReferenceEquals (a, b);
		public static bool operator != (Object a, Object b) => !(a == b);

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject c = Clone (original as GameObject, null, original.name + "(Clone)");
			c.transform.position = position;
			c.transform.rotation = rotation;
			return c as T;
		}

		static GameObject Clone (GameObject o, Transform parent, string name) {
			GameObject c = new GameObject (name) { tag = o.tag, activeSelf = o.activeSelf };
			c.transform.Attach (parent);
			c.transform.localPosition = o.transform.localPosition;
			c.transform.localRotation = o.transform.localRotation;
			foreach (Component k in o.components.Skip (1)) {
				Component n = (Component) k.MemberwiseClone ();
				n.gameObject = c;
				c.components.Add (n);
			}
			foreach (Transform t in o.transform.children) Clone (t.gameObject, c.transform, t.gameObject.name);
			return c;
		}

		/// <summary>
		/// Only a GameObject is destroyed here, once a later Frame reaches the time; Unity's
		/// Destroy also takes components and assets.
		/// </summary>
		public static void Destroy (Object obj, float t = 0) => Engine.destroys.Add ((obj as GameObject, Time.time + t));

		/// <summary>
		/// Does nothing here, unlike Unity, which keeps the object through scene loads.
		/// </summary>
		public static void DontDestroyOnLoad (Object target) { }

		public static T [] FindObjectsOfType<T> () where T : Object => Engine.scene.Where (g => g.active).SelectMany (g => g.components.OfType<T> ()).ToArray ();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; } = true;
		internal List<Component> components = new ();

		public GameObject (string name) {
			this.name = name;
			components.Add (transform = new Transform { gameObject = this });
			Engine.scene.Add (this);
		}

		internal bool active => activeSelf && (transform.parent == null || transform.parent.gameObject.active);

		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			if (c is Transform t) components [0] = transform = t;
			else components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Only sets the flag here; Unity also sends OnEnable or OnDisable to the object's
		/// behaviours.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		/// <summary>
		/// A message that no behaviour handles passes silently here; Unity's default SendMessage
		/// logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) b.Call (methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component {
		internal bool awoken;

		public void StartCoroutine (IEnumerator routine) => Engine.Step (this, routine);

		public void Invoke (string methodName, float time) => StartCoroutine (Later (methodName, time));

		IEnumerator Later (string methodName, float time) {
			yield return new WaitForSeconds (time);
			Call (methodName);
		}

		// Finds a message by name, public or private, as Unity does.
		internal void Call (string method, params object [] args) {
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}

	public class Transform : Component {
		internal Transform parent;
		internal List<Transform> children = new ();
		internal Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value;
		}

		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 forward => rotation * new Vector3 (0, 0, 1);
		public Vector3 right => rotation * new Vector3 (1, 0, 0);
		public Vector3 up => rotation * new Vector3 (0, 1, 0);

		public Transform GetChild (int index) => children [index];

		public void SetParent (Transform p) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			Attach (p);
			position = pos;
			rotation = rot;
		}

		internal void Attach (Transform p) {
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}
	}

	public class RectTransform : Transform { }
}
