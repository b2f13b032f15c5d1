// Drives the program as a player does: the scenes host/ builds, typed commands, and a save folder of
// the test's own.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	readonly Game game = new Game();
	public string screen;

	public Play(int select = 2)
	{
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "tile-pairs-tests", Guid.NewGuid().ToString("N"));
		Engine.quit = false;
		GameMode.Mode = Mode.Easy;
		SkinMode.Modeskin = Modeskin.Skin1;
		Globals.select = select;
		screen = game.Start();
	}

	/// <summary>
	/// A game of the given difficulty, started from the menu as a player does.
	/// </summary>
	public static Play New(string difficulty)
	{
		var play = new Play();
		play.Do("wait 2", difficulty);
		return play;
	}

	public string Do(params string[] commands)
	{
		foreach (string command in commands) screen = game.Do(command);
		return screen;
	}

	public static InitPiece Board { get { return InitPiece.Instance; } }

	/// <summary>
	/// A pair that the board's own path search joins, as column and row of each piece.
	/// </summary>
	public static int[] Pair()
	{
		InitPiece board = Board;
		for (int a = 0; a < board.colPiece * board.rowPiece; a++)
		{
			for (int b = a + 1; b < board.colPiece * board.rowPiece; b++)
			{
				int x1 = a % board.colPiece, y1 = a / board.colPiece, x2 = b % board.colPiece, y2 = b / board.colPiece;
				int id = board.Matrix[x1 + 1, y1 + 1];
				if (id != -1 && id == board.Matrix[x2 + 1, y2 + 1] && board.min_way(x1, y1, x2, y2)) return new[] { x1, y1, x2, y2 };
			}
		}
		return null;
	}

	/// <summary>
	/// Joins a pair, then lets the pieces go.
	/// </summary>
	public int[] Join()
	{
		int[] pair = Pair();
		Do("click " + pair[0] + " " + pair[1], "click " + pair[2] + " " + pair[3]);
		return pair;
	}

	public void Clear()
	{
		while (Pair() != null) Join();
	}
}
