// Stand-in for the Unity player loop (Unity has no class of this name): the scene list, scene loading,
// Awake/Start/Update/OnGUI, coroutines, deferred destroys and the record of what a run shows (sounds,
// addresses, shares, ads, log lines). The example player builds the scenes and calls Step once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal int frame;
		internal bool done;
	}

	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Coroutine> routines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		internal static bool building, buildingPrefab;

		/// <summary>What the run showed since the player last cleared it: sounds, addresses, shares, ads, log lines.</summary>
		public static List<string> Events = new List<string>();
		/// <summary>The GUI labels drawn in the last frame.</summary>
		public static List<KeyValuePair<Rect, string>> Labels = new List<KeyValuePair<Rect, string>>();
		public static string Level = string.Empty;
		internal static int Frame;
		public static bool Quit;

		/// <summary>The active objects of the scene, in the order they came in.</summary>
		public static IEnumerable<GameObject> Objects
		{
			get { foreach (GameObject go in objects.ToArray()) if (!go.destroyed && go.activeInHierarchy) yield return go; }
		}

		public static void Event(string text) { Events.Add(text); }
		public static void AddScene(string name, Action build) { scenes[name] = build; }
		internal static void RequestLevel(string name) { pendingLevel = name; }

		/// <summary>Builds a prefab: what build creates stays out of the scene and never wakes.</summary>
		public static GameObject Prefab(Func<GameObject> build)
		{
			buildingPrefab = true;
			try { return build(); } finally { buildingPrefab = false; }
		}

		internal static void Register(GameObject go)
		{
			if (!buildingPrefab) objects.Add(go);
		}

		/// <summary>Removes all that DontDestroyOnLoad did not keep, builds the scene, then wakes it.</summary>
		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			int first = objects.Count;
			building = true;
			try { scenes[name](); } finally { building = false; }
			Level = name;
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) Wake(go);
		}

		public static void Step()
		{
			Frame++;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started && !mb.destroyed) Call(mb, "Update");
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && Ready(c)) Advance(c);
			routines.RemoveAll(c => c.done);
			Labels.Clear();
			// OnGUI runs once a frame here, only to collect the labels; Unity calls it once per
			// GUI event, usually more than once a frame.
			foreach (MonoBehaviour mb in Behaviours()) Call(mb, "OnGUI");
			if (pendingLevel != null) { string level = pendingLevel; pendingLevel = null; LoadScene(level); }
			// after the load, so that what a scene's Awake destroys is gone before its first frame
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in Objects)
				foreach (Component c in go.components)
					if (c is MonoBehaviour && ((MonoBehaviour)c).enabled && ((MonoBehaviour)c).awoken) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void Wake(GameObject go)
		{
			if (go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour) Awake((MonoBehaviour)c);
			foreach (Transform child in go.transform) Wake(child.gameObject);
		}

		/// <summary>
		/// Only Awake is called here, whereas Unity follows Awake with OnEnable on a script that is
		/// enabled.
		/// </summary>
		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed) return;
			mb.awoken = true;
			Call(mb, "Awake");
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = type; m == null && t != null; t = t.BaseType)
					m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[key] = m;
			}
			return m;
		}

		static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m != null && !mb.destroyed) Call(mb, m);
		}

		/// <summary>Calls a script's method; an exception is logged and the frame goes on, as in Unity.</summary>
		internal static void Call(Component c, MethodInfo m)
		{
			try { m.Invoke(c, null); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message.Replace("\n", " "));
		}

		internal static Type FindType(string name)
		{
			Type engineType = typeof(Object).Assembly.GetType("UnityEngine." + name);
			if (engineType != null) return engineType;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == name && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("no component type " + name);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			Advance(c);
			if (!c.done) routines.Add(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; return false; }
			if (c.waitFor is WaitForSeconds) return Time.time >= ((WaitForSeconds)c.waitFor).until;
			if (c.waitFor is Coroutine) return ((Coroutine)c.waitFor).done;
			if (c.waitFor is WWW) return ((WWW)c.waitFor).isDone;
			return Frame > c.frame;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception e)
			{
				c.done = true;
				LogException(e);
				return;
			}
			c.waitFor = c.routine.Current;
			c.frame = Frame;
			if (c.waitFor is WaitForSeconds) ((WaitForSeconds)c.waitFor).until = Time.time + ((WaitForSeconds)c.waitFor).seconds;
		}

		internal static void Doom(Object obj, float when) { doomed.Add(new KeyValuePair<Object, float>(obj, when)); }

		/// <summary>
		/// No OnDisable or OnDestroy is called on the scripts of what is destroyed here, unlike
		/// Unity, which calls OnDestroy on each of them.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			if (obj is Component) { ((Component)obj).go.components.Remove((Component)obj); return; }
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform) DestroyNow(child.gameObject);
			foreach (Component comp in go.components) comp.destroyed = true;
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			objects.Remove(go);
		}

		/// <summary>Instantiate: copies the hierarchy, its components and their fields, points references inside it at the copies, wakes it.</summary>
		internal static GameObject Clone(GameObject original, Vector3? position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			if (position.HasValue) copy.transform.position = position.Value;
			Wake(copy);
			return copy;
		}

		static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag, active = original.active };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
				if (!(c is Transform)) map[c] = copy.Attach(c.GetType());
			foreach (Transform child in original.transform) CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		/// <summary>As Unity serializes them: a script's public fields (arrays copied), the engine components' state.</summary>
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Non-public fields of game scripts are skipped even when marked
					// [SerializeField], unlike Unity, which copies those into the clone.
					if (f.IsDefined(typeof(NonSerializedAttribute), false) || !f.IsPublic && t.Assembly != typeof(Object).Assembly) continue;
					object value = f.GetValue(from);
					Array array = value as Array;
					if (array != null)
					{
						array = (Array)array.Clone();
						for (int i = 0; i < array.Length; i++) array.SetValue(Remap(array.GetValue(i), map), i);
						value = array;
					}
					f.SetValue(to, Remap(value, map));
				}
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object obj = value as Object;
			return !ReferenceEquals(obj, null) && map.ContainsKey(obj) ? map[obj] : value;
		}
	}
}
