// The host's part: starts the game at the menu, then plays one input line at a time from standard
// input, each followed by a second of frames. The printed events are the screen and the sound.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Host
{
	/// <summary>Frames run after each command: one second of game time.</summary>
	public const int framesPerCommand = 50;

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (line.Trim().Length > 0) Run(line.Trim());
			}
			catch (Exception e) when (e is ArgumentException || e is FormatException)
			{
				Engine.Print(e.Message);
			}
		}
	}

	public static void Start()
	{
		Engine.Reset();
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadScene(0);
		Engine.RunFrames(framesPerCommand);
	}

	/// <summary>One input line: its commands, split by " ; ", take effect in the same frame, then a second of frames runs.</summary>
	public static void Run(string line)
	{
		Engine.Print("> " + line);
		List<List<UnityEngine.Touch>> frames = new List<List<UnityEngine.Touch>>();
		bool played = false;
		foreach (string command in line.Split(new string[] { " ; " }, StringSplitOptions.None))
			played |= Apply(command.Trim(), frames);
		RunTouches(frames);
		if (played) Engine.RunFrames(framesPerCommand);
	}

	/// <summary>Gives one command's input: contacts, keys and tilt at once, touches into the frames to come. False for wait, show and a mistake.</summary>
	static bool Apply(string command, List<List<UnityEngine.Touch>> frames)
	{
		string[] words = command.Split(' ');
		string rest = command.Substring(words[0].Length).Trim();
		int finger = frames.Count > 0 ? frames[0].Count : 0;
		switch (words[0])
		{
			case "tap":
				float x, y;
				Vector3 point = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y) ? new Vector3(x, y) : Find(rest).transform.position;
				AddTouch(frames, 0, finger, point, TouchPhase.Began);
				AddTouch(frames, 1, finger, point, TouchPhase.Ended);
				break;
			case "drag":
				Vector3 start = Find(string.Join(" ", words, 1, words.Length - 3)).transform.position;
				Vector3 move = new Vector3(float.Parse(words[words.Length - 2]), float.Parse(words[words.Length - 1]));
				AddTouch(frames, 0, finger, start, TouchPhase.Began);
				for (int i = 1; i <= 10; i++) AddTouch(frames, i, finger, start + move * (i / 10f), TouchPhase.Moved);
				AddTouch(frames, 11, finger, start + move, TouchPhase.Ended);
				break;
			case "key":
				Input.keysDown.Add(rest);
				break;
			case "tilt":
				Input.acceleration = new Vector3(0, float.Parse(rest), 0);
				break;
			case "contact":
			case "leave":
				GameObject[] pair = FindPair(words);
				foreach (GameObject g in pair)
					if (!g.collider) throw new ArgumentException(g.name + " has no collider");
				Engine.Contact(pair[0], pair[1], words[0] == "contact");
				break;
			case "wait":
				RunTouches(frames);
				Engine.RunFrames((int)Math.Round(float.Parse(rest) / Engine.frameTime));
				return false;
			case "show":
				RunTouches(frames);
				if (rest.Length > 0) Show(rest);
				else Show();
				return false;
			default:
				Engine.Print("unknown command: " + words[0]);
				return false;
		}
		return true;
	}

	/// <summary>A finger's touch at a world point, made in pixels, in the given frame to come.</summary>
	static void AddTouch(List<List<UnityEngine.Touch>> frames, int frame, int finger, Vector3 point, TouchPhase phase)
	{
		while (frames.Count <= frame) frames.Add(new List<UnityEngine.Touch>());
		frames[frame].Add(new UnityEngine.Touch { position = Engine.ScreenPoint(point), phase = phase, fingerId = finger });
	}

	static void RunTouches(List<List<UnityEngine.Touch>> frames)
	{
		foreach (List<UnityEngine.Touch> touches in frames)
		{
			Input.touches = touches.ToArray();
			Engine.RunFrame();
		}
		frames.Clear();
	}

	/// <summary>Every live object of that name, or of that path "Parent/Child", in the order they were made.</summary>
	public static List<GameObject> FindAll(string path)
	{
		List<GameObject> found = new List<GameObject>();
		string[] names = path.Split('/');
		for (int i = 0; i < names.Length; i++)
		{
			List<GameObject> parents = found;
			found = new List<GameObject>();
			foreach (Transform t in (Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
				if (t.name == names[i] && (i == 0 || t.parent != null && parents.Contains(t.parent.gameObject))) found.Add(t.gameObject);
		}
		return found;
	}

	/// <summary>A live object by name or path; "NAME#n" is the n-th of them.</summary>
	public static GameObject Find(string name)
	{
		int hash = name.LastIndexOf('#'), n;
		string path = name;
		if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out n)) n = 1;
		else path = name.Substring(0, hash);
		List<GameObject> found = FindAll(path);
		if (n < 1 || n > found.Count) throw new ArgumentException("no live object " + name);
		return found[n - 1];
	}

	/// <summary>The two objects named by the words after the command, split where both exist.</summary>
	static GameObject[] FindPair(string[] words)
	{
		for (int i = 2; i < words.Length; i++)
		{
			string first = string.Join(" ", words, 1, i - 1), second = string.Join(" ", words, i, words.Length - i);
			try { return new GameObject[] { Find(first), Find(second) }; }
			catch (ArgumentException) { }
		}
		throw new ArgumentException("no two live objects in " + string.Join(" ", words));
	}

	static void Show()
	{
		Engine.Print("scene " + Application.loadedLevel + ", state " + Game.gameState + ", time " + Game.timePassed + ", score " + Game.score);
		foreach (TextMesh text in (TextMesh[])UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
			if (text.text.Length > 0) Engine.Print("  " + text.name + ": " + text.text);
	}

	/// <summary>Each live object of that name: its place, then what it has of angle, velocity, animation, toggle state, slider value, volume and texture offset.</summary>
	static void Show(string name)
	{
		List<GameObject> found = name.Contains("#") ? new List<GameObject> { Find(name) } : FindAll(name);
		if (found.Count == 0) throw new ArgumentException("no live object " + name);
		foreach (GameObject g in found)
		{
			string line = name + " at " + g.transform.position;
			string angle = g.transform.eulerAngles.z.ToString("0.00");
			if (angle != "0.00" && angle != "360.00") line += ", angle " + angle;
			if (g.rigidbody) line += ", velocity " + g.rigidbody.velocity;
			PackedSprite sprite = g.GetComponent<PackedSprite>();
			if (sprite && sprite.playing.Length > 0) line += ", playing " + sprite.playing;
			UIStateToggleBtn toggle = g.GetComponent<UIStateToggleBtn>();
			if (toggle) line += ", state " + toggle.StateNum;
			UISlider slider = g.GetComponent<UISlider>();
			if (slider) line += ", value " + slider.Value.ToString("0.00");
			if (g.audio) line += ", volume " + g.audio.volume.ToString("0.00");
			if (g.renderer && g.renderer.material.offsetSet) line += ", offset " + g.renderer.material.GetTextureOffset("_MainTex").x.ToString("0.00");
			Engine.Print(line);
		}
	}
}
