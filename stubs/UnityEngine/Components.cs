// Stand-in for the Unity engine's built-in components: camera, body, collider, renderer, sound and text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Component
	{
		public float orthographicSize = 5;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;
		public static Camera main => GameObject.FindWithTag("MainCamera")?.camera;

		float yaw => transform.rotation.euler.y * MathF.PI / 180;
		Vector3 right => new Vector3(MathF.Cos(yaw), 0, -MathF.Sin(yaw));
		Vector3 forward => new Vector3(MathF.Sin(yaw), 0, MathF.Cos(yaw));
		float pixelsPerUnit => Screen.height / (2 * orthographicSize);
		static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var d = p - transform.position;
			return new Vector3(Screen.width / 2f + Dot(d, right) * pixelsPerUnit, Screen.height / 2f + d.y * pixelsPerUnit, Dot(d, forward));
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			return transform.position + right * ((s.x - Screen.width / 2f) / pixelsPerUnit)
				+ new Vector3(0, (s.y - Screen.height / 2f) / pixelsPerUnit, 0) + forward * s.z;
		}

		internal bool Sees(Vector3 p)
		{
			var s = WorldToScreenPoint(p);
			return s.x >= 0 && s.x <= pixelWidth && s.y >= 0 && s.y <= pixelHeight && s.z > 0;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		public Transform transform => gameObject.transform;
		public Collision(GameObject other) => gameObject = other;
	}

	public class Material
	{
		readonly Dictionary<string, Vector2> offsets;
		public Material() => offsets = new Dictionary<string, Vector2>();
		public Material(Material source) => offsets = new Dictionary<string, Vector2>(source.offsets);
		public void SetTextureOffset(string property, Vector2 offset) => offsets[property] = offset;
		public Vector2 GetTextureOffset(string property) => offsets.TryGetValue(property, out var o) ? o : new Vector2(0, 0);
	}

	public class Renderer : Component
	{
		public Material sharedMaterial = new Material();
		Material own;
		public Material material => own ??= sharedMaterial = new Material(sharedMaterial);
		/// <summary>
		/// Bounds here are a box the size of localScale around the position, not the extent of the
		/// rendered mesh as in Unity.
		/// </summary>
		public Bounds bounds => new Bounds(transform.position, transform.localScale);
	}

	public class AudioSource : Component
	{
		/// <summary>
		/// Play only logs the object's name, where Unity plays the clip.
		/// </summary>
		public void Play() => Debug.Log("sound: " + gameObject.name);
	}

	public class TextMesh : Component
	{
		public string text = "";
	}
}
