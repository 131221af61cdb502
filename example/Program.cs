// The start: builds the scene, then reads commands, one a line, until the end of input.
using System;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		int seed = 0;
		string prefs = "cupgame.prefs";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--seed") seed = int.Parse(args[i + 1]);
			else if (args[i] == "--prefs") prefs = args[i + 1];
		}
		Host.Reset(seed, prefs);
		Scene.Build();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
			if (!Commands.Run(line)) break;
		return 0;
	}
}
