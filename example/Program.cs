// The start: loads the menu, then runs one frame for each typed line and prints what the player sees.
using System;
using UnityEngine;

Scenes.Register();
Engine.Load("menu");
Console.WriteLine("commands, one frame each: (empty), jump, click TEXT, touch NAME, quit");
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	line = line.Trim();
	if (line == "jump")
		Engine.Press("Jump");
	else if (line.StartsWith("click"))
		Engine.Click(line.Substring(5).Trim());
	else if (line.StartsWith("touch "))
	{
		var eagle = GameObject.FindWithTag("eagle");
		var name = line.Substring(6).Trim();
		var other = Scenes.Find(name);
		if (eagle == null || other == null || other.GetComponent<Collider>() == null)
			Console.WriteLine("nothing to touch: " + name);
		else
			Engine.Touch(eagle, other);
	}
	else if (line != "")
		Console.WriteLine("unknown command: " + line);
	Engine.Frame();
	Console.WriteLine(Scenes.Status());
}
