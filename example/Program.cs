// The start: points persistentDataPath at a folder, loads the first scene's boot objects and runs
// the engine stand-in's frames until the program asks for its menu level, then prints what happened.
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static int Main(string[] args) {
		string folder = Path.GetFullPath(args.Length > 0 ? args[0] : "profile");
		Directory.CreateDirectory(folder);
		Application.persistentDataPathOverride = folder;
		Host.EchoLog = true;

		FirstScene.Load();
		bool menu = Host.RunUntil(() => Host.LevelsLoaded.Contains("UIMenu"), 30f);

		Console.WriteLine("data folder: " + folder);
		Console.WriteLine("levels asked for: " + string.Join(", ", Host.LevelsLoaded));
		Console.WriteLine(menu ? "reached the menu level after " + Time.time.ToString("0.00") + " s" : "the menu level was not asked for");
		return menu ? 0 : 1;
	}
}
