using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays Unity's part: loads the first scene (Splash, or the one named), then runs the game on the
/// commands typed on standard input until it ends or the game quits.
/// Options: a scene name to start at; --menu2 builds the Menu scene with Menu_Manager.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.secondMenu = args.Contains("--menu2");
		Scenes.Register();
		PlayerPrefs.Load(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
		Engine.Load(args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Splash");
		Engine.Frame();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "help") Console.WriteLine(Commands.Help);
			else Commands.Run(line);
		}
		PlayerPrefs.Save();
	}
}
