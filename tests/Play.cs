// Runs the example's scenes in this process, as `dotnet run --project example` does, and hands back
// what the engine printed. The engine is one per process: tests run one after another.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	/// <summary>
	/// All tests share one prefs file, and deleting it is what makes a device new.
	/// </summary>
	public static readonly string PrefsFile = Path.Combine(Path.GetTempPath(), "game-tests.prefs.json");

	// A run of the named scenes with the given input lines; a device as new unless keepPrefs.
	public static string Scenes(string input, bool keepPrefs, params string[] scenes)
	{
		// File.Delete does not throw when the file is absent.
		if(!keepPrefs) File.Delete(PrefsFile);
		return Capture(() => Host.Run(scenes, Lines(input), PrefsFile));
	}

	public static string Scenes(string input, params string[] scenes) { return Scenes(input, false, scenes); }

	// Loads the scenes on a new device, to be stepped by Steps.
	public static void Start(params string[] scenes)
	{
		File.Delete(PrefsFile);
		Host.Start(scenes, PrefsFile);
	}

	public static string Steps(string input, Func<bool> done = null) { return Capture(() => Host.Play(Lines(input), done)); }

	/// <summary>
	/// Empty pieces are dropped, so input "" gives no lines and Steps only waits on done.
	/// </summary>
	static string[] Lines(string input) { return input.Split(new[] { '\n', ';' }, StringSplitOptions.RemoveEmptyEntries); }

	public static string Capture(Action run)
	{
		var before = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		// Console.Out is restored even when run throws, so later output is not lost.
		try { run(); }
		finally { Console.SetOut(before); }
		return output.ToString();
	}
}
