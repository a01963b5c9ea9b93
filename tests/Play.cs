/*
 * Base for the scene tests: its constructor sends console output into log and resets engine state,
 * and each helper acts then advances one frame so results are visible.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes and drives them frame by frame, catching what the game logs.
public abstract class Play
{
	protected readonly StringWriter log = new StringWriter();

	protected Play()
	{
		Console.SetOut(log);
		Scenes.Register();
		Engine.quit = false;
	}

	protected static void Frames(int n = 1)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	protected static GameObject Load(string level)
	{
		Engine.Load(level);
		Frames();
		return GameObject.FindWithTag("eagle");
	}

	protected static void Click(string text)
	{
		Engine.Click(text);
		Frames();
	}

	protected static void Jump()
	{
		Engine.Press("Jump");
		Frames();
	}

	protected static void Touch(string name) => Engine.Touch(GameObject.FindWithTag("eagle"), Scenes.Find(name));
	/// <summary>
	/// Stamina is read from the bar's z scale.
	/// </summary>
	protected static float Stamina => GameObject.FindWithTag("bar").transform.localScale.z;
	protected static Vector3 Screen(GameObject g) => Camera.main.WorldToScreenPoint(g.transform.position);
}
