// The example host: does Unity's part for the game's scripts. It builds each scene (Scenes.cs),
// runs frames of 1/30 s and reads the player's input, one command a line, from standard input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame's length in seconds; "wait 2" runs Math.Round(2 / FrameTime) = 60 frames.
	/// </summary>
	public const float FrameTime = 1f / 30;
	/// <summary>
	/// Name of the scene last announced, so that each load is printed only once.
	/// </summary>
	static string shown;

	public static void Main(string[] args)
	{
		// Parsing and printing of numbers then use '.' as the decimal point, whatever the system
		// locale.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Saves made through ES2 go to a save folder under the working directory.
		Application.persistentDataPath = Path.Combine(Directory.GetCurrentDirectory(), "save");
		Scenes.Setup();
		// The first argument picks the starting scene by its registered name.
		Engine.Load(args.Length > 0 ? args[0] : "config");
		// One frame runs before any input is read, so Start has run and the first scene's name is
		// printed.
		Step(1);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Splits on spaces but keeps a double-quoted run as one word without its quotes, so
			// tap Panel Say "hi there" gives tap, Panel, Say and hi there.
			var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Cast<Match>().Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
			if (words.Length == 0) continue;
			// A failing command prints an error and reading goes on; errors thrown inside a method
			// called by reflection arrive wrapped, so the inner message is the one shown.
			try { Command(words); }
			catch (Exception e) { Console.WriteLine("Error: " + (e.InnerException ?? e).Message); }
		}
	}

	/// <summary>Runs frames and prints the scene's name each time one loads.</summary>
	static void Step(int frames)
	{
		for (var i = 0; i < frames; i++)
		{
			// This is checked before each frame as well as after the loop, because a frame can end
			// by loading a scene.
			if (Engine.scene != shown) Console.WriteLine("== scene " + (shown = Engine.scene));
			Engine.Frame(FrameTime);
		}
		if (Engine.scene != shown) Console.WriteLine("== scene " + (shown = Engine.scene));
	}

	static void Command(string[] w)
	{
		switch (w[0])
		{
			case "look":
				var head = GameObject.Find("VrCam").transform.Find("Head");
				// look x y z turns Head toward that world point; Head's children, such as the
				// reticle and the HUD, turn with it.
				head.rotation = Quaternion.LookRotation(new Vector3(Num(w[1]), Num(w[2]), Num(w[3])) - head.position);
				break;
			case "trigger": Engine.SendAll("onCardboardTriggered"); break;
			case "tap": Tap(w[1], w[2], w.Skip(3).ToArray()); break;
			case "orient": Screen.orientation = (ScreenOrientation)Enum.Parse(typeof(ScreenOrientation), w[1]); break;
			// wait and show return here, so they skip the single frame that the other commands end
			// with.
			case "wait": Step((int)Math.Round(Num(w[1]) / FrameTime)); return;
			case "show": Show(w[1]); return;
			default: Console.WriteLine("Error: unknown command " + w[0]); return;
		}
		Step(1);
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static Component[] Parts(string objectName)
	{
		var go = GameObject.Find(objectName);
		if (!go) throw new ArgumentException("no active object named " + objectName);
		// GetComponentsInChildren also returns the children's components; the filter keeps only
		// the named object's own.
		return go.GetComponentsInChildren(typeof(Component)).Where(c => c.gameObject == go).ToArray();
	}

	/// <summary>Calls the method on the component of the object that has it, each word turned into its parameter's type.</summary>
	static void Tap(string objectName, string method, string[] args)
	{
		foreach (var part in Parts(objectName))
		{
			// The first component with a public method of that name and argument count is used;
			// among overloads with the same count, the first one listed wins.
			var m = part.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) continue;
			var values = m.GetParameters().Select((p, i) => Arg(p.ParameterType, args[i])).ToArray();
			var result = m.Invoke(part, values) as IEnumerator;
			// A method that returns an enumerator is started as a coroutine on that component.
			if (result != null) ((MonoBehaviour)part).StartCoroutine(result);
			return;
		}
		throw new ArgumentException(objectName + " has no " + method + " taking " + args.Length);
	}

	static object Arg(Type type, string word)
	{
		if (type == typeof(GameObject)) return GameObject.Find(word);
		if (type.IsEnum) return Enum.Parse(type, word);
		return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
	}

	/// <summary>Prints the simple public values of each component of the object.</summary>
	static void Show(string objectName)
	{
		foreach (var part in Parts(objectName))
		{
			Console.WriteLine(part.GetType().Name + ":");
			var members = part.GetType().GetFields().Where(f => f.DeclaringType != typeof(UnityEngine.Object)).Select(f => new KeyValuePair<string, object>(f.Name, f.GetValue(part)))
				.Concat(part.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && p.DeclaringType != typeof(Component)).Select(p => new KeyValuePair<string, object>(p.Name, p.GetValue(part))));
			foreach (var m in members)
				if (Simple(m.Value) || m.Value is IEnumerable && !(m.Value is string))
					Console.WriteLine("  " + m.Key + " = " + Text(m.Value));
		}
	}

	static bool Simple(object v) { return v is string || v is bool || v is Enum || v is Vector3 || v != null && v.GetType().IsPrimitive; }

	static string Text(object v)
	{
		if (v == null) return "null";
		if (Simple(v)) return Convert.ToString(v, CultureInfo.InvariantCulture);
		if (v is UnityEngine.Object) return v.ToString();
		if (v is IEnumerable) return "[" + string.Join(", ", ((IEnumerable)v).Cast<object>().Select(Text)) + "]";
		// Any other element prints only its public fields that hold simple values, such as {x: 1,
		// on: True}.
		return "{" + string.Join(", ", v.GetType().GetFields().Where(f => Simple(f.GetValue(v))).Select(f => f.Name + ": " + Text(f.GetValue(v)))) + "}";
	}
}
