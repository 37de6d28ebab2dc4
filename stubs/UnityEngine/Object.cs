// Stand-in for the Unity engine (UnityEngine): not the engine, only what the game's scripts call,
// run the way the engine runs them. Object, GameObject, components and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }

		/// <summary>Copies a GameObject with its children and components; references into the copied tree point at the copy.</summary>
		public static Object Instantiate (Object original)
		{
			var map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			var copy = Copy ((GameObject)original, null, map);
			foreach (var c in map.Values.OfType<Component> ().ToList ())
				Relink (c, typeof(Component), map);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		static GameObject Copy (GameObject go, Transform parent, Dictionary<object, object> map)
		{
			var c = new GameObject (go.name) { active = go.active };
			map[go] = c;
			map[go.transform] = c.transform;
			c.transform.parent = parent;
			c.transform.localPosition = go.transform.localPosition;
			c.transform.localScale = go.transform.localScale;
			c.transform.localRotation = go.transform.localRotation;
			foreach (var k in go.components.Where (k => !(k is Transform))) {
				var n = (Component)k.MemberwiseClone ();
				n.gameObject = c;
				if (n is MonoBehaviour m)
					m.awoken = m.started = false;
				c.components.Add (n);
				map[k] = n;
			}
			foreach (var child in go.transform)
				Copy (child.gameObject, c.transform, map);
			return c;
		}

		static void Relink (object o, Type stop, Dictionary<object, object> map)
		{
			for (var t = o.GetType (); t != stop && t != null; t = t.BaseType)
				foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue (o, Map (f.GetValue (o), map));
		}

		static object Map (object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v is Object || v.GetType ().IsValueType)
				return v != null && map.TryGetValue (v, out var m) ? m : v;
			if (v is Delegate d)
				return d.Target != null && map.TryGetValue (d.Target, out var t) ? Delegate.CreateDelegate (d.GetType (), t, d.Method) : d;
			if (v is Array a) {
				var b = (Array)a.Clone ();
				for (int i = 0; i < b.Length; i++)
					b.SetValue (Map (a.GetValue (i), map), i);
				return b;
			}
			if (v is IList list) {
				var l = (IList)Activator.CreateInstance (v.GetType ());
				foreach (var e in list)
					l.Add (Map (e, map));
				return l;
			}
			if (!v.GetType ().IsDefined (typeof(SerializableAttribute), false))
				return v;
			var s = typeof(object).GetMethod ("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke (v, null);
			Relink (s, typeof(object), map);
			return s;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object o)
		{
			if (o is GameObject go)
				Host.destroying.Add (go);
		}

		public static void DontDestroyOnLoad (Object o)
		{
		}
	}

	public class GameObject : Object
	{
		internal bool active = true;
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Host.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value) { active = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		/// <summary>An active object by name, or by a path "A/B": a B whose parent is named A.</summary>
		public static GameObject Find (string path)
		{
			var names = path.Split ('/');
			return Host.objects.FirstOrDefault (o => o.activeInHierarchy && Matches (o.transform, names, names.Length - 1));
		}

		static bool Matches (Transform t, string[] names, int i)
		{
			return i < 0 || t != null && t.name == names[i] && Matches (t.parent, names, i - 1);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class Transform : Component, IEnumerable<Transform>
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public IEnumerator<Transform> GetEnumerator () { return children.ToList ().GetEnumerator (); }

		IEnumerator IEnumerable.GetEnumerator () { return GetEnumerator (); }
	}

	public class BoxCollider : Behaviour
	{
	}

	public class SpriteRenderer : Component
	{
		public int sortingOrder;
	}

	public class Texture : Object
	{
	}
}
