// A stand-in for the Unity engine: its objects, components and transforms, only what the game calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
#pragma warning disable 660, 661
	public class Object {
		string objectName;
		public virtual string name { get => objectName; set => objectName = value; }
		internal virtual bool Gone => false;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
		public static bool operator !=(Object a, Object b) => !(a == b);
		static Object Live(Object o) => ReferenceEquals(o, null) || o.Gone ? null : o;

		/// <summary>
		/// Copies only the object's own components, as shallow member copies, and not its children,
		/// unlike Unity, which copies the whole hierarchy.
		/// </summary>
		public static GameObject Instantiate(GameObject original) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components.Where(c => !(c is Transform))) {
				Component clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (MonoBehaviour s in copy.components.OfType<MonoBehaviour>().ToList()) {
				Engine.Call(s, "Awake");
			}
			return copy;
		}
		/// <summary>
		/// Accepts only a GameObject: a component passed here throws on the cast, unlike Unity,
		/// which removes just that component.
		/// </summary>
		public static void Destroy(Object obj) => Engine.destroys.Add((GameObject)obj);
		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
		public static T[] FindObjectsOfType<T>() where T : Component =>
			Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal bool kept, gone;
		readonly bool live;
		internal List<Component> components = new List<Component>();
		internal override bool Gone => gone;

		// A prefab, made by the host, is not live in any level: only its copies are.
		public GameObject(string name = "GameObject", bool prefab = false) {
			this.name = name;
			transform = AddComponent<Transform>();
			live = !prefab;
			if (live) { Engine.objects.Add(this); }
		}
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (live && !Engine.loading && c is MonoBehaviour s) { Engine.Call(s, "Awake"); }
			return c;
		}
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		internal override bool Gone => gameObject.Gone;
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public static void print(object message) => Console.WriteLine(message);
	}

	public class Transform : Component {
		Vector3 localPosition;
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Quaternion rotation;

		// A child follows its parent.
		public Vector3 position {
			// Adds only the parent's position and ignores its rotation, unlike Unity.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}
		public Vector3 up => rotation * Vector3.up;
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}
}
