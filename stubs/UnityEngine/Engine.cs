// Engine stand-in: the engine services the game calls, done plainly. Time runs in frames of
// 1/30 s; PlayerPrefs keeps its values in memory and in the file named by PLAYERPREFS_FILE where
// that is set; LoadLevel hands the scene switch to the host; Resources.Load gives blank
// placeholders; the camera's raycast hits the object the host last touched.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public const float frameTime = 1f / 30f;
		public static float deltaTime { get { return frameTime; } }
		public static float time { get { return (float)(Player.frame / 30.0); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Player.output.WriteLine(message); }
		public static void LogError(object message) { Player.errors.Add(message.ToString()); Player.output.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Player.pendingScene = name; }
		public static void OpenURL(string url) { Player.output.WriteLine("OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> store;

		static Dictionary<string, int> Store
		{
			get
			{
				if (store != null) return store;
				store = new Dictionary<string, int>();
				string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (!string.IsNullOrEmpty(file) && File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] kv = line.Split('=');
						int v;
						if (kv.Length == 2 && int.TryParse(kv[1], out v)) store[kv[0]] = v;
					}
				return store;
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return Store.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Store[key] = value;
			string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			// Each SetInt rewrites the file at once, whereas Unity keeps changes until
			// PlayerPrefs.Save or the application quits.
			if (!string.IsNullOrEmpty(file))
				File.WriteAllLines(file, store.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value));
		}

		/// <summary>What is saved, for the host's show.</summary>
		public static IEnumerable<KeyValuePair<string, int>> All { get { return Store.OrderBy(p => p.Key); } }

		/// <summary>Forgets what memory holds, so the next read starts again from the file (a new run).</summary>
		public static void Reload() { store = null; }
	}

	public static class Resources
	{
		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		public static Object Load(string path, Type type)
		{
			if (type == typeof(AudioClip)) return new AudioClip { name = path.Substring(path.LastIndexOf('/') + 1) };
			return Player.Asset(path);
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
	}

	public struct Ray { }

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			GameObject go = Player.touched;
			if (!go || !go.activeInHierarchy || go.layer == 2) return false;
			// The collider's enabled flag is not checked here, so a disabled collider still counts
			// as hit, unlike in Unity.
			hit.collider = go.GetComponent<Collider>();
			return hit.collider;
		}
	}

	public sealed class Camera : Behaviour
	{
		static Camera main_;
		public static Camera main
		{
			get { return main_ ? main_ : (main_ = new GameObject("Main Camera").AddComponent<Camera>()); }
		}
		/// <summary>
		/// The position is ignored and an empty ray is returned, unlike Unity, which casts through
		/// that screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) { return new Ray(); }
	}

	public class Collider : Component { public bool enabled = true; }
	public sealed class BoxCollider : Collider { }

	public class Renderer : Component
	{
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } }
	}

	public sealed class Material : Object
	{
		public int renderQueue = 2000;
	}

	public sealed class AudioClip : Object { }

	/// <summary>No sound device: it records what was played, for the host's show.</summary>
	public sealed class AudioSource : Behaviour
	{
		public static string music;
		public static string lastSound;
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			string n = clip ? clip.name : "";
			if (loop) music = n; else lastSound = n;
		}

		public void Stop()
		{
			if (isPlaying && loop && clip && music == clip.name) music = null;
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip c) { lastSound = c ? c.name : ""; }
	}

	public sealed class TextAsset : Object
	{
		public string text { get; private set; }
		public TextAsset(string text) { this.text = text; }
	}

	public static class GUI
	{
		/// <summary>
		/// Nothing is drawn and the text comes back unchanged, whereas Unity's field returns what
		/// the user typed.
		/// </summary>
		public static string TextField(Rect position, string text) { return text; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

	/// <summary>No Android player here: a call is printed, not made.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string field)
		{
			Player.output.WriteLine("Android " + className + "." + field);
			return (T)Activator.CreateInstance(typeof(T), className + "." + field);
		}

		public void CallStatic(string method, params object[] args)
		{
			Player.output.WriteLine("Android " + className + "." + method + "(" + string.Join(", ", args.Select(a => a.ToString())) + ")");
		}

		public override string ToString() { return className; }
	}

	public sealed class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
