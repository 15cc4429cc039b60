// Engine stand-in: the player loop. It keeps the scene's root objects, runs frames of 1/30 s
// (Start, Update, coroutines, then end of frame: destroys and the scene switch), makes blank
// placeholders, and reports a script's exception as Unity's console would, going on after it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool loading;
		internal static long frame;
		static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

		/// <summary>Where the engine's console goes.</summary>
		public static TextWriter output = Console.Out;
		/// <summary>Exceptions and errors reported so far.</summary>
		public static readonly List<string> errors = new List<string>();
		/// <summary>The scene that Application.LoadLevel asked for, switched to at the end of the frame.</summary>
		public static string pendingScene;
		/// <summary>The host's scene loader, called at the end of a frame with the scene's name.</summary>
		public static Action<string> sceneLoader;
		/// <summary>The object the player last touched: what a raycast from the camera hits.</summary>
		public static GameObject touched;

		public static IReadOnlyList<GameObject> Roots { get { return roots; } }

		/// <summary>A new start of the player: no objects, no time passed, PlayerPrefs read again.</summary>
		public static void Reset()
		{
			roots.Clear(); assets.Clear(); destroyQueue.Clear(); errors.Clear();
			frame = 0; loading = false; pendingScene = null; touched = null;
			AudioSource.music = null; AudioSource.lastSound = null;
			PlayerPrefs.Reload();
		}

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }

		public static IEnumerable<GameObject> AllObjects()
		{
			return roots.ToList().SelectMany(Tree);
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToList())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		/// <summary>A blank placeholder object under parent (a scene root where parent is null).</summary>
		public static GameObject Placeholder(string name, Transform parent)
		{
			var go = new GameObject(name) { placeholder = true };
			if (parent != null) go.transform.SetParentKeepLocal(parent);
			return go;
		}

		/// <summary>The blank prefab for a Resources path, kept out of the scene.</summary>
		internal static GameObject Asset(string path)
		{
			GameObject go;
			if (!assets.TryGetValue(path, out go))
			{
				go = Placeholder(path.Substring(path.LastIndexOf('/') + 1), null);
				roots.Remove(go);
				assets[path] = go;
			}
			return go;
		}

		/// <summary>Drops the scene's objects, but those kept by DontDestroyOnLoad, and holds Awake until EndLoad.</summary>
		public static void BeginLoad()
		{
			foreach (GameObject go in roots.ToList()) if (!go.keepOnLoad) DestroyNow(go);
			loading = true;
		}

		/// <summary>Awake for all the scene's scripts, in order; Start comes with the first frame.</summary>
		public static void EndLoad()
		{
			loading = false;
			foreach (GameObject go in roots.ToList()) go.AwakeTree();
		}

		public static void RunFrame()
		{
			frame++;
			List<MonoBehaviour> live = AllObjects().Where(g => g.activeInHierarchy)
				.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour mb in live)
				if (mb && mb.enabled && mb.awoken && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (MonoBehaviour mb in live)
				if (mb && mb.enabled && mb.started && mb.gameObject.activeInHierarchy) Call(mb, "Update");
			foreach (MonoBehaviour mb in live)
				foreach (Coroutine co in mb.coroutines.ToList())
					if (co.Ready) co.Step();
			foreach (MonoBehaviour mb in live) mb.coroutines.RemoveAll(c => c.done);
			EndOfFrame();
		}

		/// <summary>Destroys what was marked this frame, then switches scene if one was asked for.</summary>
		public static void EndOfFrame()
		{
			while (destroyQueue.Count > 0)
			{
				List<Object> batch = destroyQueue.ToList();
				destroyQueue.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				if (sceneLoader != null) sceneLoader(scene);
			}
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			var go = o as GameObject;
			if (go == null)
			{
				var c = (Component)o;
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				if (c is MonoBehaviour) Call((MonoBehaviour)c, "OnDestroy");
				return;
			}
			foreach (GameObject g in Tree(go).Reverse().ToList())
			{
				foreach (Component c in g.components.ToList())
				{
					if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
					c.destroyed = true;
				}
				g.destroyed = true;
			}
			Transform p = go.transform.parent;
			if (p != null) p.children.Remove(go.transform); else roots.Remove(go);
		}

		public static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t;
				try { t = a.GetTypes().FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x)); }
				catch (ReflectionTypeLoadException) { continue; }
				if (t != null) return t;
			}
			return null;
		}

		/// <summary>An instance method by name, public or not: one taking the value where one is given, else one with no parameters.</summary>
		public static MethodInfo FindMethod(Type type, string name, object value)
		{
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			List<MethodInfo> found = new List<MethodInfo>();
			for (Type t = type; t != null; t = t.BaseType)
				found.AddRange(t.GetMethods(all | BindingFlags.DeclaredOnly).Where(m => m.Name == name));
			MethodInfo one = found.FirstOrDefault(m => m.GetParameters().Length == 1
				&& (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
			MethodInfo none = found.FirstOrDefault(m => m.GetParameters().Length == 0);
			return value != null ? one ?? none : none ?? one;
		}

		internal static object Invoke(object target, MethodInfo method, object[] args)
		{
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(e.InnerException); return null; }
		}

		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// The engine's own messages (Awake, Start, Update, OnDestroy), looked up once a type.
		internal static void Call(MonoBehaviour mb, string name)
		{
			MethodInfo m;
			if (!messages.TryGetValue((mb.GetType(), name), out m)) messages[(mb.GetType(), name)] = m = FindMethod(mb.GetType(), name, null);
			if (m != null && m.GetParameters().Length == 0)
			{
				object r = Invoke(mb, m, new object[0]);
				if (r is System.Collections.IEnumerator) mb.StartCoroutine((System.Collections.IEnumerator)r);
			}
		}

		internal static void Report(Exception e)
		{
			string where = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
			string line = e.GetType().Name + ": " + e.Message + " " + where;
			errors.Add(line);
			output.WriteLine(line);
		}
	}
}
