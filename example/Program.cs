// The host's part, as Unity would play the game: `dotnet run --project example -- [--input FILE] SCENE...`
using System.Collections.Generic;
using System.IO;

public static class Program
{
	// The setting that names the PlayerPrefs file, in the working folder.
	public const string PlayerPrefsFile = "PlayerPrefs.json";

	public static int Main(string[] args)
	{
		var scenes = new List<string>();
		var input = new string[0];
		for(int i = 0; i < args.Length; i++)
		{
			if(args[i] == "--input") input = File.ReadAllLines(args[++i]);
			else scenes.Add(args[i]);
		}
		return Host.Run(scenes.ToArray(), input, PlayerPrefsFile) ? 0 : 1;
	}
}
