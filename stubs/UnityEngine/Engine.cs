// Stand-in for the Unity engine, written for this project: the frame loop that the host drives.
// Each frame: a pending scene load, Start, Update, coroutines, LateUpdate, the physics step with its
// collision and trigger messages, OnGUI (twice when a GUI button is pressed: the press, then the
// repaint), then the objects destroyed during the frame go.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 0.02f;

		/// <summary>Lays out the scene of that name (any case) and gives its own name, or null if none.</summary>
		public static Func<string, string> sceneBuilder;
		/// <summary>Where Debug.Log lines and the scripts' exceptions go.</summary>
		public static TextWriter output = Console.Out;
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> toDestroy = new List<GameObject>();
		internal static string pendingLevel;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Action> physicsMessages = new List<Action>();
		static double clock;
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float wakeAt;
		}

		/// <summary>How many scene loads have taken effect, reloads included.</summary>
		public static int loads { get; private set; }

		/// <summary>True while a scene load waits for the next frame.</summary>
		public static bool levelPending { get { return pendingLevel != null; } }

		/// <summary>The objects of the scene, in the order they were made.</summary>
		public static IList<GameObject> sceneObjects { get { return objects.AsReadOnly(); } }

		/// <summary>Back to a new program: no scene, time 0, nothing pressed.</summary>
		public static void Reset()
		{
			objects.Clear();
			toDestroy.Clear();
			routines.Clear();
			physicsMessages.Clear();
			pendingLevel = null;
			quit = false;
			clock = 0;
			loads = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			Input.Reset();
			GUI.drawn.Clear();
			GUI.pressed = null;
			Screen.showCursor = true;
			Screen.lockCursor = false;
		}

		/// <summary>Takes the object and its children out of the scene, to be instantiated later.</summary>
		public static void Prefab(GameObject root)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
				objects.Remove(t.gameObject);
		}

		/// <summary>A and B collide in the next physics step, or stop colliding.</summary>
		public static void Collide(GameObject a, GameObject b, bool touching)
		{
			physicsMessages.Add(() =>
			{
				if (touching)
				{
					Send(a, "OnCollisionEnter", Contact(a, b));
					Send(b, "OnCollisionEnter", Contact(b, a));
					Send(a, "OnCollisionStay", Contact(a, b));
					Send(b, "OnCollisionStay", Contact(b, a));
				}
				else
				{
					Send(a, "OnCollisionExit", Contact(a, b));
					Send(b, "OnCollisionExit", Contact(b, a));
				}
			});
		}

		static Collision Contact(GameObject self, GameObject other)
		{
			Vector3 normal = (self.transform.position - other.transform.position).normalized;
			return new Collision { gameObject = other, contacts = new[] { new ContactPoint { normal = normal } } };
		}

		/// <summary>A enters or leaves B's trigger in the next physics step.</summary>
		public static void Trigger(GameObject a, GameObject b, bool entering)
		{
			string message = entering ? "OnTriggerEnter" : "OnTriggerExit";
			physicsMessages.Add(() =>
			{
				Send(a, message, b.GetComponent<Collider>());
				Send(b, message, a.GetComponent<Collider>());
			});
		}

		/// <summary>Calls the method of that name, public or not, with or without its one parameter,
		/// on each script of the object.</summary>
		static void Send(GameObject target, string message, object argument)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>().ToList())
				Call(script, message, argument);
		}

		static void Call(MonoBehaviour script, string message, object argument = null)
		{
			MethodInfo method;
			var key = Tuple.Create(script.GetType(), message);
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Print(inner.GetType().Name + ": " + inner.Message + " (" + script.GetType().Name + "." + message + ")");
			}
		}

		internal static void Print(string line) { output.WriteLine(line); }

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).Where(s => s.enabled && !s.gameObject.destroyed);
		}

		internal static void Resume(Routine routine)
		{
			bool more;
			try { more = routine.steps.MoveNext(); }
			catch (Exception e)
			{
				Print(e.GetType().Name + ": " + e.Message + " (" + routine.owner.GetType().Name + " coroutine)");
				more = false;
			}
			routines.Remove(routine);
			if (!more)
				return;
			var wait = routine.steps.Current as WaitForSeconds;
			routine.wakeAt = Time.time + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		/// <summary>Runs one frame of 0.02 s of game time, scaled by Time.timeScale.</summary>
		public static void Frame()
		{
			if (pendingLevel != null)
				LoadPending();
			Time.deltaTime = frameTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;

			foreach (MonoBehaviour script in Scripts().Where(s => !s.started).ToList())
			{
				script.started = true;
				Call(script, "Start");
			}
			foreach (MonoBehaviour script in Scripts())
				Call(script, "Update");
			foreach (Routine routine in routines.ToList())
				if (Time.time >= routine.wakeAt && !routine.owner.gameObject.destroyed)
					Resume(routine);
			foreach (MonoBehaviour script in Scripts())
				Call(script, "LateUpdate");

			foreach (Rigidbody body in objects.ToList().Select(o => o.rigidbody).Where(b => b != null))
				body.Step(Time.deltaTime);
			List<Action> messages = physicsMessages.ToList();
			physicsMessages.Clear();
			foreach (Action message in messages)
				message();

			// As in Unity, a press is its own OnGUI event, followed by the repaint that shows its effect.
			for (int pass = GUI.pressed == null ? 1 : 0; pass < 2; pass++)
			{
				GUI.drawn.Clear();
				foreach (MonoBehaviour script in Scripts())
					Call(script, "OnGUI");
				GUI.pressed = null;
			}

			foreach (GameObject go in toDestroy.ToList())
				Remove(go);
			toDestroy.Clear();
			Input.EndFrame();
		}

		static void LoadPending()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject go in objects.ToList())
				go.destroyed = true;
			objects.Clear();
			routines.Clear();
			physicsMessages.Clear();
			string loaded = sceneBuilder == null ? null : sceneBuilder(name);
			if (loaded == null)
				Print("Level '" + name + "' couldn't be loaded");
			else
			{
				Application.loadedLevelName = loaded;
				loads++;
			}
		}

		static void Remove(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>())
			{
				t.gameObject.destroyed = true;
				objects.Remove(t.gameObject);
			}
			go.transform.SetParent(null);
		}
	}
}
