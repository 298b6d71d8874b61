// Stand-in for the Unity engine, written for this project: time, input, screen, application, log,
// the immediate-mode GUI and coroutine waits. The host sets input and reads what the GUI drew.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();
		internal static bool mouseDown;

		public static Vector3 mousePosition;

		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetButtonDown(string name) { return buttonsDown.Contains(name); }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		/// <summary>For the host: the axis reads this value until it is set again.</summary>
		public static void SetAxis(string name, float value) { axes[name] = value; }

		/// <summary>For the host: the button is down for the next frame.</summary>
		public static void PressButton(string name) { buttonsDown.Add(name); }

		/// <summary>For the host: the left button is pressed at that point for the next frame.</summary>
		public static void Click(Vector3 position)
		{
			mousePosition = position;
			mouseDown = true;
		}

		internal static void EndFrame()
		{
			buttonsDown.Clear();
			mouseDown = false;
		}

		internal static void Reset()
		{
			axes.Clear();
			EndFrame();
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 600; } }
		public static bool showCursor = true;
		public static bool lockCursor;
	}

	public static class Application
	{
		public static bool isWebPlayer;
		public static bool isEditor;
		/// <summary>The folder of the save files: data/ beside the program unless the host sets it.</summary>
		public static string dataPath = Path.Combine(AppContext.BaseDirectory, "data");
		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the start of the next frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print(message == null ? "Null" : message.ToString()); }

		/// <summary>An editor gizmo: draws nothing.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Records what OnGUI shows, one line an item, for the host to print.</summary>
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		/// <summary>What the last OnGUI pass drew.</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>For the host: the label of the button pressed in the next frame.</summary>
		public static string pressed;
		static string indent = "";

		static string OneLine(string text) { return text.Replace("\n", "\\n"); }

		public static void Window(int id, Rect rect, WindowFunction func, string title)
		{
			drawn.Add(indent + "window " + OneLine(title));
			indent += "  ";
			try { func(id); }
			finally { indent = indent.Substring(2); }
		}

		/// <summary>True once, in the frame the host pressed a button with this text.</summary>
		public static bool Button(Rect rect, string text)
		{
			drawn.Add(indent + "button " + OneLine(text));
			if (pressed != text)
				return false;
			pressed = null;
			return true;
		}

		public static void Label(Rect rect, string text) { drawn.Add(indent + "label " + OneLine(text)); }
		public static void Box(Rect rect, string text) { drawn.Add(indent + "box " + OneLine(text)); }

		/// <summary>Recorded as a bar: its place and width.</summary>
		public static void DrawTexture(Rect rect, Texture image)
		{
			drawn.Add(indent + FormattableString.Invariant($"bar at {rect.x},{rect.y} width {rect.width:0.##}"));
		}
	}
}
