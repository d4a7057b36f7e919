// Stand-in for the Unity player loop, and the host's own small API: register a scene builder, load a
// scene, run one frame. Lifecycle methods, coroutines and Invokes are run as Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float deltaTime = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Component> components = new List<Component>();
		internal static bool building;
		internal static int sceneIndex, pending = -1;
		static int frame;
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static List<Routine> routines = new List<Routine>();
		static List<Routine> invokes = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine
		{
			public Component owner;
			public string name;
			public IEnumerator body;
			public float time;
			public int frame;
		}

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene, then runs Awake for
		/// all of its active components and OnEnable for them, as when Unity loads a scene.
		/// </summary>
		public static void LoadScene(int index)
		{
			pending = -1;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keep)
					Remove(go, true);
			sceneIndex = index;
			building = true;
			try { scenes[index](); }
			finally { building = false; }
			Wake(components.FindAll(c => !c.awoken && c.gameObject.activeInHierarchy));
		}

		/// <summary>
		/// Forgets the whole scene, kept objects too, and the clock: a fresh start for the next test.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null)
					Remove(go, true);
			routines.Clear();
			invokes.Clear();
			LeanTween.tweens.Clear();
			Time.time = 0;
			pending = -1;
		}

		/// <summary>
		/// One frame: a pending scene load, Start for behaviours not yet started, Update, tweens,
		/// coroutines due, Invokes due, LateUpdate; then this frame's input is cleared.
		/// </summary>
		public static void Frame()
		{
			if (pending >= 0)
				LoadScene(pending);
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b && !b.started && b.awoken && Live(b))
				{
					b.started = true;
					if (Call(b, "Start", null) is IEnumerator e)
						StartCoroutine(b, null, e);
				}
			Each("Update");
			LeanTween.Update();
			foreach (Routine r in routines.ToArray())
				if (r.frame <= frame && r.time <= Time.time + 0.0001f && routines.Contains(r))
					Step(r);
			foreach (Routine r in invokes.ToArray())
				if (r.time <= Time.time + 0.0001f)
				{
					invokes.Remove(r);
					if (r.owner)
						Call(r.owner, r.name, null);
				}
			Each("LateUpdate");
			Input.EndFrame();
		}

		static bool Live(Component c) { return c && c.gameObject.activeInHierarchy; }

		static void Each(string method)
		{
			foreach (Component c in components.ToArray())
				if (c.started && Live(c))
					Call(c, method, null);
		}

		internal static void StartCoroutine(Component owner, string name, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, name = name, body = body };
			routines.Add(r);
			Step(r);
		}

		/// <summary>
		/// Runs a coroutine to its next yield: null and WaitForEndOfFrame resume next frame,
		/// WaitForSeconds once that much game time has passed.
		/// </summary>
		static void Step(Routine r)
		{
			if (!r.owner || !r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			r.frame = frame + 1;
			r.time = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}

		internal static void StopCoroutines(Component owner, string name)
		{
			routines.RemoveAll(r => r.owner == owner && (name == null || r.name == name));
		}

		internal static void Invoke(Component owner, string name, float time)
		{
			invokes.Add(new Routine { owner = owner, name = name, time = Time.time + time });
		}

		internal static void Wake(List<Component> list)
		{
			foreach (Component c in list)
				if (!c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake", null);
				}
			foreach (Component c in list)
				Call(c, "OnEnable", null);
		}

		/// <summary>
		/// After a hierarchy was activated, wakes what is now active; after it was deactivated, stops
		/// its coroutines.
		/// </summary>
		internal static void Enable(GameObject go, bool off)
		{
			List<Component> list = new List<Component>();
			Collect(go.transform, list);
			if (off)
				list.ForEach(c => StopCoroutines(c, null));
			else
				Wake(list.FindAll(c => !(c is Transform) && c.gameObject.activeInHierarchy));
		}

		static void Collect(Transform tf, List<Component> list)
		{
			list.AddRange(tf.gameObject.components);
			foreach (Transform child in tf.children)
				Collect(child, list);
		}

		/// <summary>
		/// Takes a hierarchy out of the scene: destroyed, or kept aside as an asset (a prefab).
		/// </summary>
		internal static void Remove(GameObject go, bool destroy)
		{
			List<Component> list = new List<Component>();
			Collect(go.transform, list);
			foreach (Component c in list)
			{
				objects.Remove(c.gameObject);
				components.Remove(c);
				c.destroyed = c.gameObject.destroyed = destroy;
			}
			if (destroy)
				go.transform.Attach(null);
		}

		/// <summary>
		/// Calls a component's method by name, private ones too, with the argument if it takes one.
		/// </summary>
		internal static object Call(Component c, string name, object arg)
		{
			if (!methods.TryGetValue((c.GetType(), name), out MethodInfo m))
				methods[(c.GetType(), name)] = m = Array.Find(c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), x => x.Name == name);
			if (m == null)
				return null;
			return m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}
	}
}
