// Stand-in for the Unity engine's drawing, sound and physics components. Nothing is drawn and
// nothing plays: a sound prints one line. The physics is plain: spheres, gravity and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object {}
	public class Sprite : Object {}
	public class AudioClip : Object {}

	public class Material : Object
	{
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		Dictionary<string, object> values = new Dictionary<string, object>();

		public void SetTexture(string propertyName, Texture value) { values[propertyName] = value; }
		public void SetFloat(string propertyName, float value) { values[propertyName] = value; }

		public void SetTextureOffset(string propertyName, Vector2 value)
		{
			if (propertyName == "_MainTex") mainTextureOffset = value; else values[propertyName] = value;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;
		/// <summary>
		/// Unity's material returns an instance copied from the renderer's shared material; this
		/// stub makes a blank Material on first read and returns that same one afterwards.
		/// </summary>
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class SpriteRenderer : Renderer {}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
	}

	/// <summary>Keeps what it is told; nothing is animated and there is no root motion.</summary>
	public class Animator : Behaviour
	{
		public string lastTrigger;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetTrigger(string name) { lastTrigger = name; }
		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public class AudioSource : Behaviour
	{
		public void Play() { Engine.output.WriteLine("[sound] " + gameObject.name); }
		/// <summary>
		/// volumeScale is ignored here, while Unity scales the clip's loudness by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { Engine.output.WriteLine("[sound] " + clip.name); }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal Vector3 worldCenter { get { return transform.position + transform.rotation * center; } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public float mass = 1;
		public Vector3 velocity;
		public void AddForce(Vector3 force) { velocity += force / mass * 0.02f; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		internal static HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<SphereCollider> Spheres()
		{
			return Engine.Live().SelectMany(g => g.components.OfType<SphereCollider>()).Where(c => c.enabled).ToList();
		}

		/// <summary>The nearest sphere that the ray meets from outside within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			foreach (var s in Spheres())
			{
				var toOrigin = ray.origin - s.worldCenter;
				var b = Vector3.Dot(toOrigin, ray.direction);
				var disc = b * b - Vector3.Dot(toOrigin, toOrigin) + s.radius * s.radius;
				if (disc < 0) continue;
				var d = -b - (float)Math.Sqrt(disc);
				if (d < 0 || d > maxDistance) continue;
				maxDistance = d;
				hitInfo = new RaycastHit { collider = s, point = ray.GetPoint(d), distance = d };
			}
			return hitInfo.collider != null;
		}

		internal static void Step(float dt)
		{
			foreach (var body in Engine.Live().SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
			{
				if (body.isKinematic) { body.velocity = Vector3.zero; continue; }
				if (body.useGravity) body.velocity += new Vector3(0, -9.81f, 0) * dt;
				body.transform.position += body.velocity * dt;
			}
			var spheres = Spheres();
			var now = new HashSet<Tuple<Collider, Collider>>();
			var entered = new List<Tuple<Collider, Collider>>();
			for (var i = 0; i < spheres.Count; i++)
				for (var j = i + 1; j < spheres.Count; j++)
				{
					SphereCollider a = spheres[i], b = spheres[j];
					// A pair with no trigger is skipped, so solid spheres pass through each other
					// without collision messages, unlike Unity; trigger messages need no Rigidbody
					// here, where Unity needs one on either object.
					if (!a.isTrigger && !b.isTrigger) continue;
					if (Vector3.Distance(a.worldCenter, b.worldCenter) >= a.radius + b.radius) continue;
					var pair = Tuple.Create<Collider, Collider>(a, b);
					now.Add(pair);
					if (!touching.Contains(pair)) entered.Add(pair);
				}
			touching = now;
			foreach (var pair in entered)
			{
				Engine.Send(pair.Item1.gameObject, "OnTriggerEnter", pair.Item2);
				Engine.Send(pair.Item2.gameObject, "OnTriggerEnter", pair.Item1);
			}
		}
	}
}
