// The start in place of Unity: loads a scene, turns a player's typed commands into input and
// frames, and prints what the screen shows after each command.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	readonly TextWriter output;
	readonly Dictionary<TextMesh, string> texts = new Dictionary<TextMesh, string>();
	int loads;

	public Host(TextWriter output)
	{
		this.output = output;
		Engine.output = output;
		Engine.sceneBuilder = Scenes.Build;
	}

	/// <summary>A new game in that scene, on the web player or in the editor as asked.</summary>
	public void Start(string sceneName, bool web, bool editor)
	{
		Engine.Reset();
		Application.isWebPlayer = web;
		Application.isEditor = editor;
		loads = Engine.loads;
		texts.Clear();
		Application.LoadLevel(sceneName);
		Frames(1);
		Show();
	}

	/// <summary>Runs one command line; false once the game has quit.</summary>
	public bool Run(string line)
	{
		line = line.Trim();
		if (line == "" || line.StartsWith("#"))
			return true;
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1].Trim() : "";
		string[] pair = rest.Split(' ');
		float seconds;
		switch (words[0])
		{
			case "quit":
				return false;
			case "click":
				GameObject target = Find(rest);
				if (target == null)
					return true;
				GameObject menuCam = GameObject.Find("MenuCam");
				Camera camera = menuCam != null ? menuCam.camera : Camera.main;
				Input.Click(camera.WorldToScreenPoint(target.transform.position));
				Frames(1);
				break;
			case "key":
				Input.PressButton(rest);
				Frames(1);
				break;
			case "hold":
				string axis = rest.Contains(' ') ? rest.Substring(rest.IndexOf(' ') + 1) : "";
				if (!Seconds(pair[0], out seconds) || axis == "")
					return Unknown(line);
				Input.SetAxis(axis, 1);
				Frames(Count(seconds));
				Input.SetAxis(axis, 0);
				break;
			case "touch":
			case "part":
			case "enter":
			case "leave":
				if (pair.Length != 2)
					return Unknown(line);
				GameObject a = Find(pair[0]), b = Find(pair[1]);
				if (a == null || b == null)
					return true;
				if (words[0] == "touch" || words[0] == "part")
					Engine.Collide(a, b, words[0] == "touch");
				else
					Engine.Trigger(a, b, words[0] == "enter");
				Frames(1);
				break;
			case "gui":
				GUI.pressed = rest;
				Frames(1);
				break;
			case "wait":
				if (!Seconds(rest, out seconds))
					return Unknown(line);
				Frames(Count(seconds));
				break;
			case "show":
				GameObject shown = Find(rest);
				if (shown != null)
					Describe(shown);
				return true;
			default:
				return Unknown(line);
		}
		Show();
		return !Engine.quit;
	}

	bool Unknown(string line)
	{
		output.WriteLine("unknown command: " + line);
		return true;
	}

	static bool Seconds(string text, out float seconds)
	{
		return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds);
	}

	GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null)
			output.WriteLine("no object named " + name);
		return go;
	}

	/// <summary>How many frames make that many seconds, at least one.</summary>
	static int Count(float seconds)
	{
		return Math.Max(1, (int)Math.Round(seconds / Engine.frameTime));
	}

	/// <summary>Runs that many frames, and the first frame of a scene they load, until the game quits.</summary>
	void Frames(int count)
	{
		for (int i = 0; (i < count || Engine.levelPending) && !Engine.quit; i++)
			Engine.Frame();
	}

	/// <summary>Prints the scene if another one loaded, the 3D texts that changed and what OnGUI drew.</summary>
	void Show()
	{
		if (Engine.quit)
		{
			output.WriteLine("quit");
			return;
		}
		if (Engine.loads != loads)
		{
			loads = Engine.loads;
			output.WriteLine("scene " + Application.loadedLevelName);
		}
		foreach (TextMesh mesh in Engine.sceneObjects.Select(o => o.GetComponent<TextMesh>()).Where(m => m != null))
		{
			string before;
			if (!texts.TryGetValue(mesh, out before))
				before = "";
			if (mesh.text != before)
				output.WriteLine("text " + Path(mesh.transform) + ": " + mesh.text.Replace("\n", "\\n"));
			texts[mesh] = mesh.text;
		}
		foreach (string item in GUI.drawn)
			output.WriteLine("gui " + item);
	}

	static string Path(Transform t)
	{
		return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
	}

	/// <summary>The object's place and turn, then each part with its public fields.</summary>
	void Describe(GameObject go)
	{
		output.WriteLine(go.name + " at " + go.transform.position + " rotation " + go.transform.rotation.eulerAngles);
		foreach (Component part in go.GetComponents<Component>())
		{
			var fields = part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
				.Where(f => f.DeclaringType != typeof(UnityEngine.Object))
				.Select(f => f.Name + "=" + Value(f.GetValue(part)));
			output.WriteLine("  " + part.GetType().Name + ": " + string.Join(", ", fields));
		}
	}

	static string Value(object value)
	{
		if (value == null)
			return "null";
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value).name ?? value.GetType().Name;
		return value.ToString();
	}
}
