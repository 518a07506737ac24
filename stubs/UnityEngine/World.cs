// Stand-in for the Unity player loop: callbacks, messages, invokes, coroutines, deferred destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal sealed class InvokeEntry
	{
		public MonoBehaviour owner;
		public string method;
		public double next;
		public float rate;
	}

	internal static class World
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<KeyValuePair<Collider, Collider>> ignoredPairs = new List<KeyValuePair<Collider, Collider>>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static List<MonoBehaviour> building;
		internal static int pendingLevel = -1;

		internal static void Clear()
		{
			foreach (GameObject g in objects) g.destroyed = true;
			objects.Clear();
			invokes.Clear();
			coroutines.Clear();
			pendingDestroy.Clear();
			ignoredPairs.Clear();
			building = null;
			pendingLevel = -1;
		}

		internal static Type TypeNamed(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			throw new ArgumentException("no component named " + name);
		}

		// Calls a method of any visibility, with no argument or the given one; false when there is none.
		internal static bool Call(MonoBehaviour mb, string name, object arg)
		{
			string key = mb.GetType().FullName + ":" + name;
			MethodInfo[] found;
			if (!methods.TryGetValue(key, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && m.GetParameters().Length <= 1) list.Add(m);
				methods[key] = found = list.ToArray();
			}
			if (found.Length == 0) return false;
			MethodInfo method = Array.Find(found, m => m.GetParameters().Length == (arg == null ? 0 : 1)) ?? found[0];
			object[] args = new object[0];
			if (method.GetParameters().Length == 1)
			{
				Type pt = method.GetParameters()[0].ParameterType;
				if (arg == null)
				{
					Debug.LogError("Failed to call function " + name + " of class " + mb.GetType().Name + ": calling it with no parameters but the function requires 1.");
					return true;
				}
				args = new object[] { pt.IsInstanceOfType(arg) ? arg : Convert.ChangeType(arg, pt) };
			}
			try
			{
				object result = method.Invoke(mb, args);
				if (result is IEnumerator) StartCoroutine(mb, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Exception inner = e.InnerException;
				Debug.LogError(inner.GetType().Name + ": " + inner.Message + " (" + mb.GetType().Name + "." + name + ")\n" + inner.StackTrace);
			}
			return true;
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed || !mb.go.running) return;
			mb.awoken = true;
			Call(mb, "Awake", null);
			if (mb.enabled && !mb.destroyed && mb.go.running) Call(mb, "OnEnable", null);
		}

		internal static void Added(MonoBehaviour mb)
		{
			if (building != null) building.Add(mb);
			else Wake(mb);
		}

		internal static void Activated(GameObject go, bool nowRunning)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (nowRunning && !mb.awoken) Added(mb);
				else if (mb.awoken && mb.enabled) Call(mb, nowRunning ? "OnEnable" : "OnDisable", null);
			}
		}

		internal static void SetInScene(GameObject root, bool inScene)
		{
			List<GameObject> tree = new List<GameObject>();
			root.transform.Collect(tree);
			foreach (GameObject g in tree)
			{
				bool was = g.running;
				g.inScene = inScene;
				if (inScene && !objects.Contains(g)) objects.Add(g);
				if (!inScene) objects.Remove(g);
				if (was != g.running) Activated(g, !was);
			}
		}

		// Runs a builder with Awake held back until all of its objects exist, as a scene load does.
		internal static void Build(Action build)
		{
			List<MonoBehaviour> outer = building;
			building = new List<MonoBehaviour>();
			List<MonoBehaviour> woken = building;
			try { build(); }
			finally { building = outer; }
			foreach (MonoBehaviour mb in woken) Added(mb);
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, next = Time.gameTime + time, rate = rate });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (routine.MoveNext()) coroutines.Add(c);
			return c;
		}

		internal static void Destroy(Object obj)
		{
			if (!Object.Alive(obj)) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
			if (!pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			if (obj is GameObject)
			{
				GameObject go = (GameObject)obj;
				List<GameObject> tree = new List<GameObject>();
				go.transform.Collect(tree);
				foreach (GameObject g in tree)
					foreach (Component c in g.components.ToArray())
						if (c is MonoBehaviour) Ending((MonoBehaviour)c);
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
				foreach (GameObject g in tree)
				{
					g.destroyed = true;
					foreach (Component c in g.components) c.destroyed = true;
					objects.Remove(g);
				}
			}
			else
			{
				Component c = (Component)obj;
				if (c is MonoBehaviour) Ending((MonoBehaviour)c);
				c.go.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void Ending(MonoBehaviour mb)
		{
			if (mb.awoken && mb.enabled && mb.go.running) Call(mb, "OnDisable", null);
			if (mb.awoken) Call(mb, "OnDestroy", null);
			invokes.RemoveAll(i => i.owner == mb);
			coroutines.RemoveAll(c => c.owner == mb);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.awoken && mb.enabled && g.running) yield return mb;
				}
		}

		/// <summary>
		/// Runs Step, Start and Update only, once each per frame: Unity's FixedUpdate, LateUpdate
		/// and OnGUI are never called, and bodies move by the frame time rather than a fixed
		/// physics step.
		/// </summary>
		internal static void Frame()
		{
			foreach (GameObject g in objects.ToArray())
				if (g.running)
					foreach (Component c in g.components.ToArray()) c.Step();
			foreach (MonoBehaviour mb in Running())
				if (!mb.started && !mb.destroyed) { mb.started = true; Call(mb, "Start", null); }
			foreach (MonoBehaviour mb in Running())
				if (mb.started && !mb.destroyed && mb.enabled && mb.go.running) Call(mb, "Update", null);
			foreach (InvokeEntry i in invokes.ToArray())
			{
				while (invokes.Contains(i) && i.next <= Time.gameTime + 1e-6)
				{
					if (i.rate > 0f) i.next += i.rate; else invokes.Remove(i);
					Call(i.owner, i.method, null);
				}
			}
			// The value a routine yields is not inspected, so each routine advances one step per
			// frame, whereas Unity honours WaitForSeconds and nested coroutines; a routine on an
			// inactive object is paused and later resumes, while Unity stops it.
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.go.running && !c.routine.MoveNext()) coroutines.Remove(c);
			while (pendingDestroy.Count > 0)
			{
				Object[] now = pendingDestroy.ToArray();
				pendingDestroy.Clear();
				foreach (Object o in now) DestroyNow(o);
			}
			if (pendingLevel >= 0) LoadNow();
		}

		internal static void LoadNow()
		{
			int index = pendingLevel;
			pendingLevel = -1;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && !g.keep) DestroyNow(g);
			Application.loadedLevel = index;
			Application.loadedLevelName = Host.scenes[index].Key;
			Host.Print("[scene] " + Application.loadedLevelName);
			Build(Host.scenes[index].Value);
		}
	}
}
