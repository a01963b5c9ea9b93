// Stand-in for the Unity engine's value types and static services: maths, time, input, screen, log, GUI, levels, prefs.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => $"({x:F1}, {y:F1})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	public struct Quaternion
	{
		internal Vector3 euler;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are discarded, unlike Unity's Rect, which keeps them.
		/// </summary>
		public Rect(float x, float y, float width, float height) { }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 min => center - size * 0.5f;
	}

	public static class Mathf
	{
		public static float Floor(float f) => System.MathF.Floor(f);
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();
		public static float value => source.Next(1000001) / 1000000f;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// This is a fixed 0.02 per frame, where Unity measures the real frame time.
		/// </summary>
		public static float deltaTime => 0.02f;
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}

	public static class Input
	{
		internal static readonly HashSet<string> down = new HashSet<string>();
		public static bool GetButtonDown(string button) => down.Contains(button);
		public static bool GetMouseButtonDown(int button) => down.Contains("mouse" + button);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class GUISkin { }
	public class GUILayoutOption { }

	public static class GUI
	{
		public static GUISkin skin;
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect area) { }
		public static void EndArea() { }
		public static GUILayoutOption Height(float height) => new GUILayoutOption();

		/// <summary>
		/// Returns true when its text equals the string given to Engine.Click, not on a real mouse
		/// press as in Unity.
		/// </summary>
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			Engine.shown.Add("[" + text + "]");
			return text == Engine.clicked;
		}

		public static void Label(string text, params GUILayoutOption[] options) => Engine.shown.Add(text);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(string name) => Engine.nextLevel = name;
		public static void Quit() => Engine.quit = true;
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and hold ints alone, where Unity persists them between
		/// sessions.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static void SetInt(string key, int value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
	}
}
