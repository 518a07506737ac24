// Stand-in for the Unity player's host side (not Unity API): the build list, frames, keys, contacts, log and reset.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static readonly List<string> Lines = new List<string>();
		public static readonly List<string> Errors = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static bool Quitted;
		public static float FrameTime = 1f / 60f;
		public static Action<string> Output = Console.WriteLine;
		public static event Action Resetting;

		public static void Print(string line)
		{
			Lines.Add(line);
			if (Output != null) Output(line);
		}

		// Clears the world, the build list, time, keys and the log; PlayerPrefs start empty and are kept nowhere.
		public static void Reset()
		{
			World.Clear();
			scenes.Clear();
			Lines.Clear();
			Errors.Clear();
			OpenedUrls.Clear();
			Quitted = false;
			Time.Reset();
			Input.held.Clear();
			Input.fresh.Clear();
			Input.down.Clear();
			Screen.width = 1280;
			Screen.height = 720;
			Application.loadedLevel = -1;
			Application.loadedLevelName = "";
			PlayerPrefs.Use(null);
			if (Resetting != null) Resetting();
			ResetScriptStatics();
		}

		// A fresh process for the game's scripts too: their static fields go back to their first values.
		static void ResetScriptStatics()
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (a == typeof(Host).Assembly || !Array.Exists(a.GetReferencedAssemblies(), n => n.Name == "Stubs")) continue;
				foreach (Type t in a.GetTypes())
				{
					if (!typeof(MonoBehaviour).IsAssignableFrom(t) || t.ContainsGenericParameters) continue;
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
					if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
				}
			}
		}

		// The saved PlayerPrefs, one "key = value" a line.
		public static IEnumerable<string> Prefs()
		{
			PlayerPrefs.Store s = PlayerPrefs.Values;
			foreach (KeyValuePair<string, int> p in s.ints) yield return p.Key + " = " + p.Value;
			foreach (KeyValuePair<string, float> p in s.floats) yield return p.Key + " = " + p.Value;
			foreach (KeyValuePair<string, string> p in s.strings) yield return p.Key + " = " + p.Value;
		}

		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void Load(string name)
		{
			Application.LoadLevel(name);
			if (World.pendingLevel >= 0) World.LoadNow();
		}

		// Builds objects as a scene load does: Awake waits until the builder is done.
		public static void Build(Action build) { World.Build(build); }

		// Takes an object out of the scene to serve as a prefab: no callbacks, not found by Find.
		public static GameObject Prefab(GameObject go)
		{
			World.SetInScene(go, false);
			return go;
		}

		public static void Frame()
		{
			Time.Step(FrameTime);
			Input.Step();
			World.Frame();
		}

		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds / FrameTime); n > 0; n--) Frame();
		}

		public static void Press(KeyCode key)
		{
			if (Input.held.Add(key)) Input.fresh.Add(key);
		}

		public static void Release(KeyCode key) { Input.held.Remove(key); }

		// Delivers a contact as the physics engine would: phase is "Enter", "Stay" or "Exit".
		public static void Contact(Collider a, Collider b, string phase = "Enter")
		{
			if (!a.Live || !b.Live || Physics.Ignored(a, b)) return;
			if (a.isTrigger || b.isTrigger)
			{
				Tell(a, "OnTrigger" + phase, b);
				Tell(b, "OnTrigger" + phase, a);
			}
			else
			{
				Tell(a, "OnCollision" + phase, new Collision(a, b));
				Tell(b, "OnCollision" + phase, new Collision(b, a));
			}
		}

		static void Tell(Collider to, string message, object info)
		{
			if (!to.Live) return;
			to.gameObject.SendMessage(message, info, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = to.attachedRigidbody;
			if (body != null && body.gameObject != to.gameObject && body.gameObject.running)
				body.gameObject.SendMessage(message, info, SendMessageOptions.DontRequireReceiver);
		}
	}
}
