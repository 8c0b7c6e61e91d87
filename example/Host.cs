// The host's part: loads the named scenes as Unity would, steps frames and feeds the player's input
// from an input file, until the last scene's BaseSceneController is done (Loader or Main: the story).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public const float TimeLimit = 600;

	// Starts a run: a fresh engine, the scenes registered, the named ones loaded (none: Loader).
	public static void Start(string[] scenes, string playerPrefsFile)
	{
		Engine.Reset(playerPrefsFile);
		Scenes.Register();
		foreach(var scene in scenes.Length == 0 ? new[] { "Loader" } : scenes) Engine.LoadScene(scene);
	}

	public static bool Run(string[] scenes, string[] input, string playerPrefsFile)
	{
		Start(scenes, playerPrefsFile);
		var last = scenes.Length == 0 ? "Loader" : scenes.Last();
		var controller = UnityEngine.Object.FindObjectOfType<BaseSceneController>();
		bool story = last == "Loader" || last == "Main";
		Func<bool> done = null;
		if(story) done = () => SceneLoaderManager.Instance != null && SceneLoaderManager.Instance.IsDone;
		else if(controller != null) done = () => controller.IsDone;
		bool isDone = Play(input, done, 1);
		var coins = GeneralDataManager.Instance != null ? GeneralDataManager.Instance.NumCoins : 0;
		Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "[end] {0}: {1}, {2:F1} s, {3} coins", last, isDone ? "done" : "not done", Time.time, coins));
		return isDone;
	}

	// Steps frames, applying each input line once the waits before it have passed, until done (no
	// test given: the grace after the input is used up) or the time limit.
	public static bool Play(string[] input, Func<bool> done, float grace = 0)
	{
		float due = Time.time;
		var lines = new List<(float due, string[] words)>();
		foreach(var line in input.Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0))
		{
			if(line[0] == "wait") due += float.Parse(line[1], CultureInfo.InvariantCulture);
			else lines.Add((due, line));
		}
		int next = 0;
		done = done ?? (() => next == lines.Count && Time.time >= due + grace - 1e-4f);
		var released = new List<KeyCode>();
		while(true)
		{
			for(; next < lines.Count && lines[next].due <= Time.time + 1e-4f; next++) Apply(lines[next].words, released);
			if(done() || Time.time >= TimeLimit) break;
			Engine.Step();
			foreach(var key in released) Engine.SetKey(key, false);
			released.Clear();
		}
		return done();
	}

	static void Apply(string[] words, List<KeyCode> released)
	{
		switch(words[0])
		{
			case "key":
				var key = (KeyCode)Enum.Parse(typeof(KeyCode), words[1]);
				Engine.SetKey(key, true);
				released.Add(key);
				break;
			case "hold": Engine.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), true); break;
			case "up": Engine.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), false); break;
			case "release": Engine.ReleaseTouch(int.Parse(words[1])); break;
			case "touch":
				var finger = int.Parse(words[1]);
				float x, y;
				if(words.Length == 4 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(words[3], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					Engine.SetTouch(finger, new Vector2(x, y));
				else Engine.SetTouch(finger, ScreenPoint(GameObject.Find(string.Join(" ", words.Skip(2)))));
				break;
		}
	}

	// The screen point of an object, through the camera that draws its layer (the main camera first).
	public static Vector2 ScreenPoint(GameObject target)
	{
		var cameras = new[] { Camera.main }.Concat(Camera.allCameras);
		var camera = cameras.First(c => c != null && (c.cullingMask & (1 << target.layer)) != 0);
		return camera.WorldToScreenPoint(target.transform.position);
	}
}
