// The example host: plays Unity's part for Apple Shooter. It registers the scenes, starts Loading, then runs
// frames of 1/60 s and feeds the input typed on standard input, one command a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { Run(line); }
			catch (Exception e) { Console.WriteLine("Exception: " + e); }
		}
	}

	// Starts the game afresh: the Loading scene, then the Menu that it opens.
	public static void Boot()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("Loading");
		Frames(3);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words.Length == 0 ? "" : words[0])
		{
			case "": break;
			case "click": Click(arg); break;
			case "down": Input.SetButton(true); Mouse(arg); break;
			case "move": Mouse(arg); break;
			case "up": Input.SetButton(false); Engine.Frame(); break;
			case "wait": Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) / Engine.FrameTime)); break;
			case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg)); Engine.Frame(); break;
			case "hit": Hit(arg); break;
			case "prefs": Console.WriteLine(PlayerPrefs.Dump()); break;
			case "show": Show(); break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
	}

	// Mouse down, a frame, mouse up, a frame, at the centre of the active GUITexture's screen rect.
	static void Click(string name)
	{
		GameObject button = Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && o.guiTexture);
		if (!button)
		{
			Console.WriteLine("No active GUITexture named " + name);
			return;
		}
		Vector2 centre = button.guiTexture.GetScreenRect().center;
		Input.MoveMouse(centre.x, centre.y);
		Input.SetButton(true);
		Engine.Frame();
		Input.SetButton(false);
		Engine.Frame();
	}

	static void Mouse(string xy)
	{
		string[] p = xy.Split(' ');
		Input.MoveMouse(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
		Engine.Frame();
	}

	// The newest arrow hits the object: what Unity's physics would deliver to it.
	static void Hit(string name)
	{
		GameObject arrow = Engine.Objects.LastOrDefault(o => o.name == "arr(Clone)");
		GameObject target = GameObject.Find(name);
		if (!arrow || !target)
		{
			Console.WriteLine(arrow ? "No active object named " + name : "No arrow flying");
			return;
		}
		target.SendMessage("OnTriggerEnter", arrow.collider, SendMessageOptions.DontRequireReceiver);
		target.SendMessage("OnCollisionEnter", new Collision { gameObject = arrow }, SendMessageOptions.DontRequireReceiver);
		Engine.Frame();
	}

	static void Show()
	{
		Console.WriteLine("Scene " + Application.loadedLevelName);
		foreach (string label in GUI.Labels)
			Console.WriteLine("Label " + label);
		foreach (GameObject o in Engine.Objects.Where(o => o.activeInHierarchy && o.guiText))
			Console.WriteLine("Text " + o.name + ": " + o.guiText.text);
	}
}
