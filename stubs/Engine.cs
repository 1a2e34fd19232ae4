// Stand-in for the Unity player itself: the scene list, scene loading, the frame loop (Start, Update,
// coroutines, trigger contacts, deferred Destroy, pending LoadLevel), Instantiate and the input
// state. Not a Unity API: the host program (example/) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace StandIn
{
	public static class Engine
	{
		public static TextWriter Log = Console.Out;
		/// <summary>
		/// Every frame advances Time.time by this fixed 1/60 s times timeScale, unlike Unity, where
		/// deltaTime is the real time between frames.
		/// </summary>
		public const float FrameTime = 1f / 60f;
		internal static System.Random random = new System.Random();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<string> levels = new List<string>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string pendingLevel;
		static int frameCount;
		internal static string loadedLevel;

		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();
		internal static Vector3 mouse, lastMouse;
		internal static bool mouseDown;

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }
		public static IList<string> Levels { get { return levels; } }
		public static Component[] Components(GameObject go) { return go.components.ToArray(); }
		public static IEnumerable<KeyValuePair<string, object>> Prefs { get { return PlayerPrefs.All; } }

		public static void AddScene(string name, Action build)
		{
			levels.Add(name);
			builders[name] = build;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		// Takes an object out of the scene: it is neither found nor updated, and Instantiate copies it in.
		public static void MakePrefab(GameObject go)
		{
			foreach (GameObject g in go.Subtree()) objects.Remove(g);
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target is Component ? ((Component)target).gameObject : target as GameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.persistent = true;
		}

		// Empties the world: every object, PlayerPrefs, time, input and the random sequence.
		public static void Reset(int seed)
		{
			foreach (GameObject go in objects.ToArray()) Remove(go);
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			contacts.Clear();
			PlayerPrefs.DeleteAll();
			Time.time = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			keys.Clear();
			keysDown.Clear();
			mouseDown = false;
			mouse = lastMouse = Vector3.zero;
			pendingLevel = null;
			loadedLevel = null;
			random = new System.Random(seed);
		}

		public static void LoadScene(string name)
		{
			if (!builders.ContainsKey(name))
			{
				Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.persistent && go.transform.parent == null) Remove(go);
			loadedLevel = name;
			int first = objects.Count;
			building = true;
			builders[name]();
			building = false;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.activeInHierarchy) Activated(go, true);
			StartAll();
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartAll();
			foreach (MonoBehaviour b in Behaviours(b => b.started))
				if (Live(b)) Call(b, "Update");
			foreach (Routine r in routines.ToArray()) r.Step();
			Contacts();
			foreach (Object o in doomed.ToArray()) Remove(o);
			doomed.Clear();
			keysDown.Clear();
			mouseDown = false;
			lastMouse = mouse;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		internal static void LoadLevel(string name) { pendingLevel = name; }

		static void StartAll()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours(b => !b.started)).Count > 0)
				foreach (MonoBehaviour b in fresh)
					if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
		}

		static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours(Predicate<MonoBehaviour> which)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && Live((MonoBehaviour)c) && which((MonoBehaviour)c)) list.Add((MonoBehaviour)c);
			return list;
		}

		// Awake (first time) and OnEnable when an object becomes active; OnDisable when it stops being.
		internal static void Activated(GameObject go, bool nowActive)
		{
			foreach (Component c in go.components.ToArray()) Activated(c, nowActive);
		}

		internal static void Activated(Component c, bool nowActive)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || building) return;
			if (nowActive && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.destroyed) Call(b, nowActive ? "OnEnable" : "OnDisable");
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo m;
			if (methods.TryGetValue((type, name), out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return methods[(type, name)] = m;
		}

		// Calls a script's message by name, as Unity does; an exception is logged and play goes on.
		internal static void Call(object target, string name, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null) return;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
		}

		public static void LogException(Exception e)
		{
			// Only the first line of the stack trace is logged, while Unity's Debug.LogException
			// logs the whole trace.
			Debug.Log(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace?.Split('\n')[0]);
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null && !doomed.Contains(obj)) doomed.Add(obj);
		}

		static void Remove(Object obj)
		{
			if (obj == null) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				if (c.gameObject.activeInHierarchy) Activated(c, false);
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			List<GameObject> tree = go.Subtree();
			foreach (GameObject g in tree)
				if (g.activeInHierarchy) Activated(g, false);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (GameObject g in tree)
			{
				g.destroyed = true;
				foreach (Component c in g.components) c.destroyed = true;
				objects.Remove(g);
			}
		}

		internal static Object Instantiate(Object original)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = Copy(source, null, map);
			building = wasBuilding;
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.rotation = source.transform.rotation;
			foreach (Object o in map.Values)
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					{
						Object value = f.GetValue(o) as Object;
						if (value != null && map.ContainsKey(value)) f.SetValue(o, map[value]);
					}
			if (!building)
				foreach (GameObject g in copy.Subtree())
					if (g.activeInHierarchy) Activated(g, true);
			return original is Component ? map[original] : copy;
		}

		static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = c.Copy();
				cc.go = copy;
				if (cc is MonoBehaviour) ((MonoBehaviour)cc).awoken = ((MonoBehaviour)cc).started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray()) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		// Trigger contacts: two enabled colliders on active objects, one a trigger, that start to overlap.
		static void Contacts()
		{
			// Only OnTriggerEnter is sent, with overlap judged by bounds. Unity also sends
			// OnTriggerStay and OnTriggerExit, sends OnCollisionEnter for two solid colliders, and
			// raises trigger events only when at least one side has a Rigidbody, which this code
			// never checks.
			List<Collider> all = Colliders();
			Bounds[] box = all.ConvertAll(c => c.bounds).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !box[i].Intersects(box[j])) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					foreach (Component c in a.gameObject.components.ToArray()) if (c is MonoBehaviour) Call(c, "OnTriggerEnter", b);
					foreach (Component c in b.gameObject.components.ToArray()) if (c is MonoBehaviour) Call(c, "OnTriggerEnter", a);
				}
			contacts = now;
		}

		internal static List<Collider> Colliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) list.Add((Collider)c);
			return list;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			r.Advance();
			return new Coroutine();
		}

		// A coroutine: resumed once a frame after Update, when what it waits for is over.
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			float resumeAt;
			WWW download;
			int frame;

			public void Step()
			{
				if (owner == null || !owner.gameObject.activeInHierarchy) { routines.Remove(this); return; }
				// A frame lasts its real time while a download is on, as on a device.
				if (download != null) download.Wait(FrameTime);
				if (frame == frameCount || Time.time < resumeAt || (download != null && !download.isDone)) return;
				Advance();
			}

			public void Advance()
			{
				frame = frameCount;
				bool more;
				try { more = body.MoveNext(); }
				catch (Exception e) { LogException(e); more = false; }
				if (!more) { routines.Remove(this); return; }
				WaitForSeconds wait = body.Current as WaitForSeconds;
				resumeAt = wait == null ? 0 : Time.time + wait.seconds;
				download = body.Current as WWW;
			}
		}

		// The host's hands on the input devices.
		public static void HoldKey(KeyCode key, bool held)
		{
			if (held && keys.Add(key)) keysDown.Add(key);
			if (!held) keys.Remove(key);
		}

		public static void Click(Vector3 position)
		{
			mouse = position;
			mouseDown = true;
		}
	}
}
