// Stand-in for the GoKit tween library: Go.to moves named float and Vector3 fields or properties
// of a target in a straight line over frame time, driven by one kept object.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class GoTweenConfig
{
	internal List<KeyValuePair<string, object>> ends = new List<KeyValuePair<string, object>>();
	internal List<bool> relative = new List<bool>();

	public GoTweenConfig floatProp(string propertyName, float endValue, bool isRelative = false) { return add(propertyName, endValue, isRelative); }
	public GoTweenConfig vector3Prop(string propertyName, Vector3 endValue, bool isRelative = false) { return add(propertyName, endValue, isRelative); }

	GoTweenConfig add(string name, object end, bool isRelative)
	{
		ends.Add(new KeyValuePair<string, object>(name, end));
		relative.Add(isRelative);
		return this;
	}
}

public class GoTween
{
	class Prop { public FieldInfo field; public PropertyInfo property; public object from, to; }

	object target;
	float duration, elapsed;
	List<Prop> props = new List<Prop>();
	internal bool done;

	internal GoTween(object target, float duration, GoTweenConfig config)
	{
		this.target = target;
		this.duration = duration;
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		for (var i = 0; i < config.ends.Count; i++)
		{
			var p = new Prop { field = target.GetType().GetField(config.ends[i].Key, flags), property = target.GetType().GetProperty(config.ends[i].Key, flags) };
			p.from = p.field != null ? p.field.GetValue(target) : p.property.GetValue(target);
			p.to = config.relative[i] ? lerp(p.from, config.ends[i].Value, 1, true) : config.ends[i].Value;
			props.Add(p);
		}
	}

	public void destroy() { done = true; }

	internal void update(float dt)
	{
		var t = target as UnityEngine.Object;
		if (t != null && !t) { done = true; return; }
		elapsed += dt;
		var k = duration > 0 ? System.Math.Min(1, elapsed / duration) : 1;
		foreach (var p in props)
		{
			var value = k >= 1 ? p.to : lerp(p.from, p.to, k, false);
			if (p.field != null) p.field.SetValue(target, value); else p.property.SetValue(target, value);
		}
		if (k >= 1) done = true;
	}

	// from + (to - from) * k, or from + to where add is set.
	static object lerp(object from, object to, float k, bool add)
	{
		if (from is float) return add ? (float)from + (float)to : (float)from + ((float)to - (float)from) * k;
		var a = (Vector3)from; var b = (Vector3)to;
		return add ? a + b : a + (b - a) * k;
	}
}

public class GoTweenRunner : MonoBehaviour
{
	internal List<GoTween> tweens = new List<GoTween>();

	void Update()
	{
		foreach (var t in tweens.ToArray()) if (!t.done) t.update(Time.deltaTime);
		tweens.RemoveAll(t => t.done);
	}
}

public static class Go
{
	static GoTweenRunner runner;

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		if (!runner)
		{
			var holder = new GameObject("GoKit");
			UnityEngine.Object.DontDestroyOnLoad(holder);
			runner = holder.AddComponent<GoTweenRunner>();
		}
		var tween = new GoTween(target, duration, config);
		runner.tweens.Add(tween);
		return tween;
	}
}
