// Stand-in for UnityEngine.Object, GameObject and Component: the scene's objects, their names, tags,
// active state and components, Instantiate, Find and SendMessage.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>
		/// As in Unity, a destroyed object is false and equals null.
		/// </summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Copies a GameObject hierarchy; fields of the copied components that point into the original
		/// hierarchy are re-pointed at the copies, then the copies wake.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			var map = new Dictionary<Object, Object>();
			// Unity accepts a component here and names the copy with "(Clone)" added; this stub
			// casts to GameObject, so any other argument throws, and the copy keeps the source's
			// name.
			GameObject copy = Clone((GameObject)original, null, map);
			foreach (Object o in map.Values)
				if (o is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object to))
								f.SetValue(c, to);
			Player.Enable(copy, false);
			return copy;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name) { tag = src.tag, activeSelf = src.activeSelf };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.Attach(parent);
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localEulerAngles = src.transform.localEulerAngles;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform))
				{
					Component k = (Component)c.MemberwiseClone();
					k.awoken = k.started = false;
					go.Add(k);
					map[c] = k;
				}
			foreach (Transform child in src.transform.children)
				Clone(child.gameObject, go.transform, map);
			return go;
		}

		static IEnumerable<Component> ActiveComponents() { return Player.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components); }

		public static Object FindObjectOfType(Type type) { return ActiveComponents().FirstOrDefault(type.IsInstanceOfType); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T[] FindObjectsOfType<T>() where T : Object { return ActiveComponents().OfType<T>().ToArray(); }

		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Player.objects.Add(this);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		internal void Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Player.components.Add(c);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			Add(c);
			if (activeInHierarchy && !Player.building)
				Player.Wake(new List<Component> { c });
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		/// <summary>
		/// Activating wakes the hierarchy (Awake once, then OnEnable); deactivating stops its coroutines.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == activeSelf)
				return;
			activeSelf = value;
			if (!Player.building)
				Player.Enable(this, !value);
		}

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			// The options argument is ignored: Unity reports an error under RequireReceiver when
			// nothing has the method, but this stub stays silent.
			foreach (Component c in components.ToArray())
				Player.Call(c, methodName, value);
		}

		/// <summary>
		/// Only exact names match; unlike Unity's Find, a path with '/' is not followed.
		/// </summary>
		public static GameObject Find(string name) { return Player.objects.Find(go => go.activeInHierarchy && go.name == name); }
		public static GameObject FindWithTag(string tag) { return Player.objects.Find(go => go.activeInHierarchy && go.tag == tag); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) { gameObject.SendMessage(methodName, value, options); }
	}
}
