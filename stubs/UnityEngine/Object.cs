// Stand-in for the Unity engine's object model: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal virtual bool gone => false;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.gone;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);

		/// <summary>
		/// The copy is always made active, where Unity keeps the original's active state. Any
		/// argument but a GameObject fails the cast here, whereas Unity also clones components.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var g = source.Clone(source.name + "(Clone)");
			g.SetActive(true);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		public static void Destroy(Object o)
		{
			// Anything but a GameObject is ignored, where Unity would remove a destroyed component
			// from its object.
			if (o is GameObject g) Engine.doomed.Add(g);
		}

		public static void DestroyObject(Object o) => Destroy(o);
	}

	public class GameObject : Object
	{
		public string name;
		public string tag = "Untagged";
		bool active = true;
		internal bool removed;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		internal override bool gone => removed;
		internal bool live => !removed && active && (transform.parent == null || transform.parent.gameObject.live);
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Renderer renderer => GetComponent<Renderer>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Camera camera => GetComponent<Camera>();

		public static GameObject FindWithTag(string tag) => Engine.Objects.FirstOrDefault(g => g.tag == tag);
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

		internal GameObject Clone(string cloneName)
		{
			var g = new GameObject(cloneName) { tag = tag, active = active };
			g.transform.position = transform.position;
			g.transform.rotation = transform.rotation;
			g.transform.localScale = transform.localScale;
			foreach (var c in components)
			{
				var copy = (Component)c.Copy();
				copy.gameObject = g;
				copy.started = copy.visible = false;
				g.components.Add(copy);
			}
			foreach (var child in transform.children.ToList())
				child.gameObject.Clone(child.gameObject.name).transform.parent = g.transform;
			return g;
		}

		internal void Send(string message, params object[] args)
		{
			foreach (var b in components.OfType<Behaviour>().ToList())
				if (b.enabled) b.Send(message, args);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool started, visible;
		internal override bool gone => gameObject.gone;
		internal object Copy() => MemberwiseClone();
		public Transform transform => gameObject.transform;
		public Renderer renderer => gameObject.renderer;
		public Rigidbody rigidbody => gameObject.GetComponent<Rigidbody>();

		internal void Send(string message, params object[] args)
		{
			var m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length)
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get => on;
			set
			{
				if (on == value) return;
				on = value;
				if (started) Send(value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public void StartCoroutine(IEnumerator routine) => Engine.Step(this, routine);
	}

	public class Transform : Component
	{
		Vector3 pos;
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position
		{
			get => pos;
			set
			{
				var delta = value - pos;
				pos = value;
				// Only position reaches children; a parent's rotation and scale do not affect
				// them, unlike Unity's transform hierarchy.
				foreach (var c in children) c.position += delta;
			}
		}

		public Transform parent
		{
			get => up;
			set
			{
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
			}
		}

		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
		public Transform Find(string name) => FindChild(name);
	}
}
