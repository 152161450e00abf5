// The start: loads the menu, then turns each typed line into taps, drags, keys and frames until quit or the end of input.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Commands.Begin();
		string line;
		while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
			Commands.Run(line, Console.Out);
		if (!EngineHost.QuitRequested) Application.Quit();
	}
}
