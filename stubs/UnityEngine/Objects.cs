// Stand-in for the Unity engine (UnityEngine): the object model, that is Object, GameObject,
// Component, Behaviour, MonoBehaviour and Transform. It draws nothing; Engine.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool dead;

		public static implicit operator bool(Object o) { return (object)o != null && !o.dead; }
		/// <summary>
		/// Both Instantiate overloads cast to GameObject, so a component throws
		/// InvalidCastException here, whereas Unity clones the component's whole object and returns
		/// the matching component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }
		public static T Instantiate<T>(T original) where T : Object { return (T)(object)Engine.Clone((GameObject)(object)original); }
		/// <summary>
		/// Destroy also casts to GameObject, so a component throws here instead of being removed
		/// from its object as in Unity.
		/// </summary>
		public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			// Unity keeps only root objects across loads and warns when given a child; this stub
			// walks up to the root and marks it as kept instead.
			var t = ((GameObject)obj).transform;
			while (t.parent != null) t = t.parent;
			t.gameObject.kept = true;
		}

		internal Object Shallow() { return (Object)MemberwiseClone(); }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool prefab, kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			prefab = Engine.makingPrefab;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (!value) Engine.coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this, name = name };
			components.Add(c);
			Engine.Added(c);
			return c;
		}

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component[] GetComponentsInChildren(Type type)
		{
			var found = components.Where(type.IsInstanceOfType).ToList();
			foreach (var child in transform.children)
				if (child.gameObject.activeSelf) found.AddRange(child.gameObject.GetComponentsInChildren(type));
			return found.ToArray();
		}

		public void SendMessage(string methodName, object value = null)
		{
			if (activeInHierarchy && !Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName)
		{
			if (activeInHierarchy && !Broadcast(this, methodName))
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
		}

		static bool Broadcast(GameObject go, string methodName)
		{
			var received = Engine.Send(go, methodName, null);
			foreach (var child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) received |= Broadcast(child.gameObject, methodName);
			return received;
		}

		public static GameObject Find(string name)
		{
			return Engine.Live().FirstOrDefault(g => g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Live().Where(g => g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(IEnumerator routine) { Engine.Run(this, routine); }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// World position and rotation compose through the parents; scale is only stored.
	/// </summary>
	public class Transform : Component
	{
		Vector3 localPos;
		Quaternion localRot = Quaternion.identity;
		Transform up;
		public Vector3 localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();

		internal Transform() {}

		public Vector3 localPosition { get { return localPos; } set { localPos = value; } }
		public Quaternion localRotation { get { return localRot; } set { localRot = value; } }

		public Vector3 position
		{
			get { return up == null ? localPos : up.position + up.rotation * localPos; }
			set { localPos = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRot : up.rotation * localRot; }
			set { localRot = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Transform parent
		{
			get { return up; }
			set { var p = position; var r = rotation; Attach(value); position = p; rotation = r; }
		}

		internal void Attach(Transform newParent)
		{
			if (up != null) up.children.Remove(this);
			up = newParent;
			if (up != null) up.children.Add(this);
		}

		public Transform Find(string path)
		{
			var t = this;
			foreach (var part in path.Split('/'))
				if ((t = t.children.FirstOrDefault(c => c.gameObject.name == part)) == null) return null;
			return t;
		}

		public void Translate(Vector3 translation) { position += rotation * translation; }
	}
}
