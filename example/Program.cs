// The host's part: starts the game at the menu, then plays one input line at a time from standard
// input, each followed by a short run of frames. The printed events are the screen.
using System;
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

	public static void Run(string line)
	{
		Engine.Print("> " + line);
		string[] words = line.Split(' ');
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "tap":
				float x, y;
				Vector3 point = words.Length == 3 && float.TryParse(words[1], out x) && float.TryParse(words[2], out y) ? new Vector3(x, y) : Find(rest).transform.position;
				Touch(point, TouchPhase.Began);
				Touch(point, TouchPhase.Ended);
				break;
			case "drag":
				Vector3 start = Find(string.Join(" ", words, 1, words.Length - 3)).transform.position;
				Vector3 move = new Vector3(float.Parse(words[words.Length - 2]), float.Parse(words[words.Length - 1]));
				Touch(start, TouchPhase.Began);
				for (int i = 1; i <= 10; i++) Touch(start + move * (i / 10f), TouchPhase.Moved);
				Touch(start + move, TouchPhase.Ended);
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
				Engine.Contact(pair[0], pair[1], words[0] == "contact");
				break;
			case "wait":
				Engine.RunFrames((int)Math.Round(float.Parse(rest) / Engine.frameTime));
				return;
			case "show":
				Show();
				return;
			default:
				Engine.Print("unknown command: " + words[0]);
				return;
		}
		Engine.RunFrames(framesPerCommand);
	}

	static void Touch(Vector3 point, TouchPhase phase)
	{
		Input.touches = new UnityEngine.Touch[] { new UnityEngine.Touch { position = point, phase = phase } };
		Engine.RunFrame();
	}

	/// <summary>A live object by name, or by path "Parent/Child" for children of the same name.</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		GameObject found = GameObject.Find(names[0]);
		for (int i = 1; found && i < names.Length; i++)
		{
			Transform child = found.transform.FindChild(names[i]);
			found = child ? child.gameObject : null;
		}
		if (!found) throw new ArgumentException("no live object " + path);
		return found;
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
}
