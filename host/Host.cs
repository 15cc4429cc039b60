// The start: a console program doing the Unity player's part and no more. It holds the scene
// table (which of the game's scripts each scene's root object holds, and the scene's inspector
// fields as blank placeholders), runs the frames, and reads the player's commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Each scene's scripts, added to its root object in this order. A null entry becomes the type
	/// named Stage plus GameinfoScript.challengeStageNum, so stage 3 gives Stage3. An empty array
	/// gives a root with no scripts.
	/// </summary>
	static readonly Dictionary<string, Type[]> scenes = new Dictionary<string, Type[]>
	{
		{ "TopScene", new[] { typeof(TopSceneController), typeof(BtnActController) } },
		{ "RoomSelectScene", new[] { typeof(RoomSelectSceneController), typeof(BtnActController) } },
		{ "OpenningScene", new[] { typeof(OpEdController), typeof(BtnActController) } },
		{ "StageStart", new[] { typeof(GameManager), null, typeof(TalkingFrameManager) } },
		{ "ClearScene", new[] { typeof(ClearSceneController), typeof(BtnActController) } },
		{ "GalleryScene", new Type[0] },
		{ "HintScene", new Type[0] },
	};

	// Inspector fields that the game's code assigns itself: they stay empty.
	static readonly string[] assignedByCode = { "goCrystal", "goTextField" };

	public string SceneName { get; private set; }
	public GameObject Root { get; private set; }
	/// <summary>
	/// Set by LoadScene; Settle keeps running frames while it stays set.
	/// </summary>
	bool justLoaded;

	public Host()
	{
		// Player is reset and handed LoadScene before any object is made. The audio and ads
		// objects stand beside the scene root, not under it.
		Player.Reset();
		Player.sceneLoader = LoadScene;
		new GameObject("AudioMng").AddComponent<AudioMng>();
		new GameObject("AdsManager").AddComponent<AdsManager>();
		LoadScene("TopScene");
		Settle();
	}

	public static void Main(string[] args)
	{
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		var host = new Host();
		string line;
		while ((line = input.ReadLine()) != null) host.Run(line);
	}

	public void LoadScene(string name)
	{
		Type[] scripts;
		// An unknown name is only reported, and the current scene stays.
		if (!scenes.TryGetValue(name, out scripts)) { Player.output.WriteLine("? no scene " + name); return; }
		// The scripts are added and their fields filled between BeginLoad and EndLoad.
		// GameObject.AddComponent calls no Awake while Player.loading is set.
		Player.BeginLoad();
		SceneName = name;
		Root = new GameObject(name);
		Player.output.WriteLine("== " + name + (scripts.Length == 0 ? " (no script of the game: empty)" : ""));
		foreach (Type t in scripts)
			Root.AddComponent(t ?? Player.FindType("Stage" + GameinfoScript.challengeStageNum));
		if (name == "TopScene") Player.Placeholder("Panel", Root.transform);
		foreach (MonoBehaviour mb in Root.GetComponents<MonoBehaviour>()) SetInspectorFields(mb);
		Player.EndLoad();
		justLoaded = true;
	}

	void SetInspectorFields(MonoBehaviour mb)
	{
		const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		// Walks from the script's own class up to MonoBehaviour and takes each class's declared
		// fields once. A public field counts unless it is marked NonSerialized or HideInInspector;
		// a non-public field counts only when marked SerializeField.
		for (Type t = mb.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(all | BindingFlags.DeclaredOnly))
			{
				bool serialized = f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsDefined(typeof(HideInInspector))
					: f.IsDefined(typeof(SerializeField));
				// A field the script set itself is kept. Value-type fields such as int box to
				// non-null, so they are never filled.
				if (!serialized || assignedByCode.Contains(f.Name) || f.GetValue(mb) != null) continue;
				if (f.Name == "goMngBoj") f.SetValue(mb, Root);
				else if (f.FieldType == typeof(TextAsset)) f.SetValue(mb, Table(f.Name));
				else if (f.FieldType == typeof(AudioClip)) f.SetValue(mb, Resources.Load(f.Name, typeof(AudioClip)));
				else if (f.FieldType == typeof(GameObject)) f.SetValue(mb, FieldObject(f.Name));
				else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(mb, FieldObject(f.Name).GetComponent(f.FieldType));
			}
	}

	// One placeholder a field name, under the scene root.
	GameObject FieldObject(string name)
	{
		// A child already under the root is reused, so fields that share a name share one object.
		return Root.transform.FindChild(name)?.gameObject ?? Player.Placeholder(name, Root.transform);
	}

	static TextAsset Table(string field)
	{
		// The field csvFile reads the stage's table, so stage 3 gives Text/Stg03.csv. Any other
		// name loses its first seven characters, so csvFileTalk gives Text/Talk.csv. A missing
		// file throws.
		string file = field == "csvFile" ? "Stg" + GameinfoScript.challengeStageNum.ToString("00") : field.Substring("csvFile".Length);
		return new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Text", file + ".csv")));
	}

	// A scene loaded at a frame's end starts with the next frame.
	void Settle()
	{
		// A frame can load another scene, which sets justLoaded again, so this repeats until a
		// frame loads none.
		while (justLoaded) { justLoaded = false; Player.RunFrame(); }
	}

	/// <summary>Runs one command line; a line it cannot read is reported, and the run goes on.</summary>
	public void Run(string line)
	{
		// Text after '#' is a comment, and a blank line does nothing.
		line = line.Split('#')[0].Trim();
		if (line.Length == 0) return;
		Player.output.WriteLine("> " + line);
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		switch (w[0])
		{
			case "tap" when w.Length >= 2:
				Tap(w[1], w.Length > 2 ? w[2] : null);
				break;
			case "send" when w.Length >= 2:
				Send(w[1], w.Skip(2).ToArray());
				break;
			case "add" when w.Length == 3 && Player.FindType(w[2]) != null:
				Find(w[1], true).AddComponent(Player.FindType(w[2]));
				break;
			case "wait" when w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
				// Seconds become frames of 1/30 s, rounded up. The small margin keeps float error
				// from adding a frame: 0.1 gives 3.0000001 minus 0.0001, which rounds up to 3
				// frames, not 4.
				for (int i = 0; i < Math.Ceiling(seconds * 30 - 1e-4); i++) { Player.RunFrame(); Settle(); }
				return;
			case "scene" when w.Length == 2:
				LoadScene(w[1]);
				break;
			case "show" when w.Length == 1:
				Show();
				return;
			default:
				Player.output.WriteLine("? cannot read: " + line);
				return;
		}
		// tap, send, add and scene end with one frame, then Settle for any scene that frame loads.
		// wait runs its own frames and show runs none.
		Player.RunFrame();
		Settle();
	}

	/// <summary>The object at PATH under the scene root; a missing one is made, or reported.</summary>
	public GameObject Find(string path, bool make)
	{
		Transform t = Root.transform;
		foreach (string part in path.Split('/'))
		{
			// NAME[k]: the k-th child of that name, where several share it.
			int open = part.EndsWith("]") ? part.LastIndexOf('[') : -1, k;
			// NAME[k] counts from 1, so Btn[2] is the second child named Btn. A part whose
			// brackets hold no number is looked up whole.
			Transform next = open > 0 && int.TryParse(part.Substring(open + 1, part.Length - open - 2), out k)
				? Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.name == part.Substring(0, open)).Skip(k - 1).FirstOrDefault()
				: t.FindChild(part);
			if (next == null && !make) { Player.output.WriteLine("? no object " + path); return null; }
			// With make set, a missing part becomes a placeholder named by the whole part,
			// brackets included.
			t = next ?? Player.Placeholder(part, t).transform;
		}
		return t.gameObject;
	}

	void Tap(string path, string tag)
	{
		GameObject go = Find(path, false);
		if (go == null) return;
		// A hidden object is refused. Player.touched is what Physics.Raycast reports as hit, so
		// the game's own raycasts see this tap.
		if (!go.activeInHierarchy) { Player.output.WriteLine("? hidden " + path); return; }
		if (tag != null) go.tag = tag;
		Player.touched = go;
		Click(go);
	}

	static void Click(GameObject go)
	{
		// Only an object with an OnClick receiver gets the message, which keeps SendMessage from
		// logging its no-receiver error.
		if (go.GetComponents<MonoBehaviour>().Any(mb => Player.FindMethod(mb.GetType(), "OnClick", null) != null))
			go.SendMessage("OnClick");
	}

	void Send(string function, string[] args)
	{
		// One HostButton under the scene root serves every send. Its GameButtonManager sends to
		// its root, which is the scene root.
		GameObject button = Find("HostButton", true);
		var gbm = button.GetComponent<GameButtonManager>() ?? button.AddComponent<GameButtonManager>();
		int number = 0;
		// A first argument that parses as int becomes intArgument and the rest becomes
		// strArgument: "send F 3 a b" gives 3 and "a b", and "send F x" gives 0 and "x".
		bool hasNumber = args.Length > 0 && int.TryParse(args[0], out number);
		gbm.functionName = function;
		gbm.intArgument = number;
		gbm.strArgument = string.Join(" ", args.Skip(hasNumber ? 1 : 0));
		Click(button);
	}

	/// <summary>The scene, its tree of active objects, the music and last sound, and PlayerPrefs.</summary>
	public void Show()
	{
		TextWriter o = Player.output;
		o.WriteLine("scene " + SceneName);
		foreach (GameObject go in Player.Roots.ToList()) ShowTree(go, 1);
		o.WriteLine("music " + (AudioSource.music ?? "-") + ", last sound " + (AudioSource.lastSound ?? "-"));
		o.WriteLine("prefs " + string.Join(" ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
	}

	static void ShowTree(GameObject go, int depth)
	{
		if (!go.activeSelf) return;
		string text = new string(' ', depth * 2) + go.name;
		if (go.tag != "Untagged") text += " #" + go.tag;
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UISprite && ((UISprite)c).spriteName != null) text += " sprite=" + ((UISprite)c).spriteName;
			// Newlines in a label print as @, which keeps each object on one line.
			if (c is UILabel && ((UILabel)c).text != "") text += " text=\"" + ((UILabel)c).text.Replace("\n", "@") + "\"";
			if (c is UIWidget && ((UIWidget)c).alpha != 1f) text += " alpha=" + ((UIWidget)c).alpha.ToString("0.##", CultureInfo.InvariantCulture);
		}
		Player.output.WriteLine(text);
		for (int i = 0; i < go.transform.childCount; i++) ShowTree(go.transform.GetChild(i).gameObject, depth + 1);
	}
}
