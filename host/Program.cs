// The start: the one program. It loads Menu, then reads typed commands, one a line, until the end of
// its input or until the game calls Application.Quit.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		var game = new Game();
		Console.Write(game.Start());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Console.Write(game.Do(line));
		Console.WriteLine();
	}
}
