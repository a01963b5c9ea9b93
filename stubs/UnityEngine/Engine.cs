// Stand-in for the Unity engine's player loop, and the calls its host (example/, tests) makes: scenes, frames, input, contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<string> shown = new List<string>();
		public static bool quit;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		internal static string clicked, nextLevel;
		internal static Action nextFrame;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		public static IEnumerable<GameObject> Objects => objects.Where(g => g.live).ToList();

		public static void Press(string button) => Input.down.Add(button);

		public static void Click(string text)
		{
			Input.down.Add("mouse0");
			clicked = text;
		}

		/// <summary>
		/// Trigger or collision messages are sent whenever both objects have colliders, without the
		/// Rigidbody on one side that Unity requires.
		/// </summary>
		public static void Touch(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>(), cb = b.GetComponent<Collider>();
			if (ca.isTrigger || cb.isTrigger)
			{
				a.Send("OnTriggerEnter", cb);
				b.Send("OnTriggerEnter", ca);
			}
			else
			{
				a.Send("OnCollisionEnter", new Collision(b));
				b.Send("OnCollisionEnter", new Collision(a));
			}
		}

		public static void Load(string level)
		{
			foreach (var g in objects.ToList()) Remove(g);
			routines.Clear();
			Application.loadedLevelName = level;
			scenes[level]();
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (var b in Behaviours().Where(b => !b.started))
			{
				b.started = true;
				b.Send("OnEnable");
				b.Send("Start");
			}
			var due = nextFrame;
			nextFrame = null;
			due?.Invoke();
			Broadcast("Update");
			foreach (var r in routines.ToList())
				if (Time.time + 0.0001f >= r.at && routines.Remove(r)) Step(r.owner, r.routine);
			// Bodies move after Update and coroutines here, whereas Unity steps physics before
			// Update.
			foreach (var body in Objects.Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null))
			{
				body.velocity.y -= 9.81f * Time.deltaTime;
				body.transform.position += body.velocity * Time.deltaTime;
			}
			Broadcast("LateUpdate");
			var view = Camera.main;
			// Visibility is judged by the object's position in the main camera alone, not by
			// renderer bounds in any camera as in Unity.
			foreach (var r in Objects.Select(g => g.renderer).Where(r => r != null && view != null))
				if (view.Sees(r.transform.position) != r.visible)
				{
					r.visible = !r.visible;
					r.gameObject.Send(r.visible ? "OnBecameVisible" : "OnBecameInvisible");
				}
			shown.Clear();
			Broadcast("OnGUI");
			foreach (var g in doomed.ToList()) Remove(g);
			doomed.Clear();
			Input.down.Clear();
			clicked = null;
			if (nextLevel != null) Load(nextLevel);
			nextLevel = null;
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (owner.gameObject.removed || !routine.MoveNext()) return;
			float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			routines.Add((owner, routine, Time.time + wait));
		}

		static List<Behaviour> Behaviours() =>
			Objects.SelectMany(g => g.components.OfType<Behaviour>()).Where(b => b.enabled).ToList();

		static void Broadcast(string message)
		{
			foreach (var b in Behaviours())
				if (b.started && b.enabled) b.Send(message);
		}

		static void Remove(GameObject g)
		{
			if (g.removed) return;
			foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
			foreach (var b in g.components.OfType<Behaviour>())
				if (b.started && b.enabled) b.Send("OnDisable");
			g.removed = true;
			g.transform.parent = null;
			objects.Remove(g);
		}
	}
}
