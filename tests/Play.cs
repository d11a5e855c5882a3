using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with the scripts' statics as at launch, and plays input lines.</summary>
static class Play
{
	static StringWriter output;
	static Dictionary<FieldInfo, object> launchValues;

	/// <summary>Launches at the menu; with saved progress, the menu is loaded again to read it.</summary>
	public static void Start(int exploredLevel = 1, int starsEach = 0)
	{
		if (launchValues == null)
		{
			launchValues = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(Game).Assembly.GetTypes())
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!field.IsLiteral && !field.IsInitOnly) launchValues[field] = field.GetValue(null);
		}
		foreach (KeyValuePair<FieldInfo, object> launch in launchValues)
			launch.Key.SetValue(null, launch.Value is Array ? ((Array)launch.Value).Clone() : launch.Value);
		IABAndroidEventListener.isPurchased = false;
		IABAndroidEventListener.purchaseUnderProcess = false;
		output = new StringWriter();
		Console.SetOut(output);
		Host.Start();
		if (exploredLevel == 1 && starsEach == 0) return;
		int[] stars = new int[Game.totalNumberofLevels];
		for (int i = 0; i < exploredLevel - 1; i++) stars[i] = starsEach;
		PlayerPrefsX.SetIntArray("StarsCollected", stars);
		PlayerPrefs.SetInt("ExploredLevels", exploredLevel);
		Engine.LoadScene(0);
		Engine.RunFrames(Host.framesPerCommand);
	}

	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	/// <summary>Buys every box in the menu, billing answering paid for this test.</summary>
	public static void BuyAll()
	{
		Run("tap Box 2 Buy", "tap Unlock All");
		IABAndroidEventListener.isPurchased = true;
		Run("wait 0.1");
	}

	/// <summary>From the menu to a level as the player gets there, with the levels before it won and the boxes bought.</summary>
	public static void Level(int level)
	{
		Start(level, level == 1 ? 0 : level > 15 ? 4 : 2);
		if (level > 15) BuyAll();
		int box = (level - 1) / 15;
		Run("tap Start Button", "tap Box " + (box + 1), "tap " + (level - box * 15));
		if (level == 1) Run("tap BackGround");
	}

	/// <summary>Starts play and makes a food ball.</summary>
	public static PlayingObject Food()
	{
		Run("tap Food Generator");
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		return balls[balls.Length - 1].GetComponent<PlayingObject>();
	}

	public static void Feed(int count)
	{
		for (int i = 0; i < count; i++) Run("tap Food Generator", "contact BucketCollider Food");
	}

	/// <summary>A touch at a world point, made in pixels, for one frame.</summary>
	public static void Touch(Vector3 point, TouchPhase phase)
	{
		Input.touches = new UnityEngine.Touch[] { new UnityEngine.Touch { position = Engine.ScreenPoint(point), phase = phase } };
		Engine.RunFrame();
	}

	public static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }

	public static string Text(string name) { return Get<TextMesh>(name).text; }

	public static bool Printed(string text) { return output.ToString().Contains(text); }

	public static bool Posted(int achievement) { return PlayerPrefsX.GetBoolArray("Achievements", false, 40)[achievement]; }
}
