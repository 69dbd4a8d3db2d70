// Stand-in for the Unity engine's player loop: it keeps the objects, runs frames (Start, physics,
// Update, coroutines, destruction, scene loads), sends messages and copies prefabs. The calls
// marked "host" are for the program that plays Unity's part: the example host and the tests.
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
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double wake; public int frame; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Routine> coroutines = new List<Routine>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static bool makingPrefab;
		internal static Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<MonoBehaviour> toAwake;
		static string pending;
		static double now;
		static int frame;

		/// <summary>Host: where logs and sounds are written.</summary>
		public static TextWriter output = Console.Out;
		/// <summary>Host: the scene loaded last.</summary>
		public static string scene;

		/// <summary>Host: forgets every object, scene, resource and the clock.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToArray()) Kill(g);
			coroutines.Clear(); doomed.Clear(); scenes.Clear(); resources.Clear();
			Physics.touching.Clear();
			pending = scene = null; now = 0; frame = 0;
			Time.time = Time.deltaTime = 0;
			Screen.orientation = ScreenOrientation.Portrait;
		}

		/// <summary>Host: registers the builder of a scene; its place in the list is its build index.</summary>
		public static void AddScene(string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		/// <summary>Host: makes an object outside the scene that only Instantiate brings in.</summary>
		public static GameObject Prefab(string name, Action<GameObject> fill)
		{
			makingPrefab = true;
			try { var g = new GameObject(name); fill(g); return g; }
			finally { makingPrefab = false; }
		}

		/// <summary>Host: what Resources.Load(path) returns.</summary>
		public static void AddResource(string path, Object asset) { resources[path] = asset; }

		/// <summary>Host: sends a message to every active object that has it, with no error where none has it.</summary>
		public static void SendAll(string methodName, object value = null)
		{
			foreach (var g in Live().ToArray()) Send(g, methodName, value);
		}

		/// <summary>Host: runs one frame of dt seconds.</summary>
		public static void Frame(float dt)
		{
			frame++; now += dt;
			Time.time = (float)now; Time.deltaTime = dt;
			foreach (var b in behaviours.ToArray())
				if (!b.started && Ready(b)) { b.started = true; Call(b, "Start"); }
			Physics.Step(dt);
			foreach (var b in behaviours.ToArray())
				if (b.started && Ready(b)) Call(b, "Update");
			foreach (var r in coroutines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) coroutines.Remove(r);
				else if (r.frame < frame && now + 1e-5 >= r.wake) { coroutines.Remove(r); Step(r); }
			}
			foreach (var g in doomed.ToArray()) Kill(g);
			doomed.Clear();
			if (pending != null) { var name = pending; pending = null; Load(name); }
		}

		/// <summary>Host: loads a scene at once; the game's own loads wait for the end of the frame.</summary>
		public static void Load(string name)
		{
			var index = scenes.FindIndex(s => s.Key == name);
			if (index < 0) { Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings"); return; }
			foreach (var g in objects.ToArray())
				if (!g.prefab && !Root(g).kept) Kill(g);
			toAwake = new List<MonoBehaviour>();
			try { scenes[index].Value(); }
			finally
			{
				var built = toAwake;
				toAwake = null;
				foreach (var b in built) Call(b, "Awake");
			}
			scene = name;
			SendAll("OnLevelWasLoaded", index);
		}

		internal static void Request(string name) { pending = name; }

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.prefab && g.activeInHierarchy); }

		static GameObject Root(GameObject g)
		{
			var t = g.transform;
			while (t.parent != null) t = t.parent;
			return t.gameObject;
		}

		static bool Ready(MonoBehaviour b) { return b && b.enabled && !b.gameObject.prefab && b.gameObject.activeInHierarchy; }

		static void Kill(GameObject g)
		{
			if (g.dead) return;
			foreach (var child in g.transform.children.ToArray()) Kill(child.gameObject);
			g.transform.Attach(null);
			g.dead = true;
			foreach (var c in g.components) { c.dead = true; behaviours.Remove(c as MonoBehaviour); }
			objects.Remove(g);
		}

		internal static void Added(Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null) return;
			behaviours.Add(b);
			if (c.gameObject.prefab) return;
			if (toAwake != null) toAwake.Add(b); else Call(b, "Awake");
		}

		// Messages: the named method, public or not, with the argument where it takes one.
		internal static MethodInfo Method(Type type, string name, bool withArg)
		{
			var key = type.FullName + "." + name + withArg;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
				methods[key] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1)
					.OrderBy(x => x.GetParameters().Length == (withArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
			return m;
		}

		internal static bool Send(GameObject go, string methodName, object value)
		{
			if (!go || go.prefab || !go.activeInHierarchy) return false;
			var received = false;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
			{
				var m = Method(b.GetType(), methodName, value != null);
				if (m == null) continue;
				received = true;
				Invoke(b, m, value);
			}
			return received;
		}

		static void Call(MonoBehaviour b, string methodName)
		{
			var m = Method(b.GetType(), methodName, false);
			if (m != null && m.GetParameters().Length == 0) Invoke(b, m, null);
		}

		static void Invoke(MonoBehaviour b, MethodInfo m, object value)
		{
			try
			{
				var p = m.GetParameters();
				var result = m.Invoke(b, p.Length == 0 ? null : new[] { value });
				var routine = result as IEnumerator;
				if (routine != null) b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Fail(e.InnerException); }
			catch (ArgumentException e) { Fail(e); }
		}

		static void Fail(Exception e)
		{
			var at = (e.StackTrace ?? "").Split('\n')[0].Trim();
			Debug.LogError(e.GetType().Name + ": " + e.Message + " " + at);
		}

		// Coroutines run up to their first yield at once, then wait for a later frame.
		internal static void Run(MonoBehaviour owner, IEnumerator body) { Step(new Routine { owner = owner, body = body }); }

		static void Step(Routine r)
		{
			try { if (!r.body.MoveNext()) return; }
			catch (Exception e) { Fail(e); return; }
			var wait = r.body.Current as WaitForSeconds;
			r.wake = now + (wait != null ? wait.seconds : 0);
			r.frame = frame;
			coroutines.Add(r);
		}

		// Instantiate: copies the object, its children and components, pointing their references
		// inside the copy at the copy, and runs Awake on it.
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			var copy = Copy(original, null, map, made);
			copy.name = original.name + "(Clone)";
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			foreach (var c in made)
				for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(all))
					{
						var o = f.GetValue(c) as Object;
						Object to;
						if (o != null && map.TryGetValue(o, out to)) f.SetValue(c, to);
					}
			foreach (var c in made) Added(c);
			return copy;
		}

		static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			var g = new GameObject(src.name) { tag = src.tag };
			g.SetActive(src.activeSelf);
			g.transform.Attach(parent);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			map[src] = g;
			map[src.transform] = g.transform;
			foreach (var c in src.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)c.Shallow();
				copy.gameObject = g;
				var b = copy as MonoBehaviour;
				if (b != null) b.started = false;
				g.components.Add(copy);
				map[c] = copy;
				made.Add(copy);
			}
			foreach (var child in src.transform.children) Copy(child.gameObject, g.transform, map, made);
			return g;
		}
	}
}
