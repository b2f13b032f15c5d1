/*
 * Plays whole rounds through Play and checks the board: the deal, joining a pair and the line it
 * draws, the selection rules, and the result window with its buttons. At reads the piece grid by
 * column and row, Score reads the money label, and AssertLineJoins reads the drawn match line back
 * out of the screen text. Each test begins with Play.New, which resets the static settings and
 * picks a save folder of its own before the menu deals the board.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
	static Piece At(int x, int y)
	{
		return Play.Board.PokemonPiece[x, y];
	}

	static string Click(Piece piece)
	{
		return "click " + piece.X + " " + piece.Y;
	}

	static string Score()
	{
		return Play.Board.moneyLabel.GetComponent<UILabel>().text;
	}

	/// <summary>
	/// The match line's segments, as the screen shows them, start or end at both pieces.
	/// </summary>
	static void AssertLineJoins(string screen, Piece first, Piece second)
	{
		var ends = new List<Vector3>();
		// Each match is one segment: groups 1 and 2 are its start and 3 and 4 its end, so the loop
		// with i = 1 and 3 adds both ends; the invariant culture reads a '.' decimal point on any
		// locale.
		foreach (Match m in Regex.Matches(screen, @"line \((\S+), (\S+)\)-\((\S+), (\S+)\)"))
		{
			for (int i = 1; i < 5; i += 2) ends.Add(new Vector3(float.Parse(m.Groups[i].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[i + 1].Value, CultureInfo.InvariantCulture), 0));
		}
		foreach (Piece piece in new[] { first, second })
		{
			// A piece counts as joined when some segment end lies less than one unit from its
			// local position.
			Assert.Contains(ends, end => Vector3.Distance(end, piece.transform.localPosition) < 1);
		}
	}

	[Fact]
	public void EasyDealsAFullBoardInPairsWithAJoinablePairAndSavesIt()
	{
		var play = Play.New("easy");
		var counts = new Dictionary<string, int>();
		foreach (Piece piece in Play.Board.PokemonPiece)
		{
			// Child 0 of a piece carries the sprite that shows its kind; an even count for every
			// sprite name means each kind can be paired off.
			string sprite = piece.transform.GetChild(0).GetComponent<UISprite>().spriteName;
			counts[sprite] = (counts.ContainsKey(sprite) ? counts[sprite] : 0) + 1;
		}
		// Easy deals 5 columns by 4 rows.
		Assert.Equal(20, Play.Board.PokemonPiece.Length);
		Assert.All(counts.Values, count => Assert.Equal(0, count % 2));
		Assert.NotNull(Play.Pair());
		// Starting a game already leaves a saved game behind.
		Assert.True(SaveData.HasSave());
		Assert.Contains("ads: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID_A", play.screen);
	}

	[Fact]
	public void JoiningAPairScoresShowsTheLineThenRemovesThePieces()
	{
		var play = Play.New("easy");
		int[] pair = Play.Pair();
		Piece first = At(pair[0], pair[1]), second = At(pair[2], pair[3]);
		// The two clicks score 10 at once and draw the line; the pieces go only after the next
		// frame.
		play.Do(Click(first), Click(second));
		Assert.Equal("10", Score());
		AssertLineJoins(play.screen, first, second);
		Assert.Contains("sounds: destroy", play.Do("wait 0"));
		// Destroyed pieces compare equal to null through the stub's Object operator.
		Assert.True(first == null && second == null);
		Assert.DoesNotContain("line (", play.screen);
	}

	[Fact]
	public void TheLineJoinsThePiecesOnASkin2BoardAndOnAContinuedGame()
	{
		// The skin is set before the deal, so the board is built from the Skin2 prefab; it is set
		// back before continuing, so the saved game is rebuilt with the other skin.
		SkinMode.Modeskin = Modeskin.Skin2;
		var play = Play.New("easy");
		int[] pair = Play.Pair();
		AssertLineJoins(play.Do(Click(At(pair[0], pair[1])), Click(At(pair[2], pair[3]))), At(pair[0], pair[1]), At(pair[2], pair[3]));
		SkinMode.Modeskin = Modeskin.Skin1;
		play.Do("pause", "exit", "wait 2", "touch", "continue");
		pair = Play.Pair();
		AssertLineJoins(play.Do(Click(At(pair[0], pair[1])), Click(At(pair[2], pair[3]))), At(pair[0], pair[1]), At(pair[2], pair[3]));
	}

	[Fact]
	public void UnequalOrUnjoinablePiecesDropTheSelectionAndTheSamePieceTwiceKeepsIt()
	{
		var play = Play.New("easy");
		InitPiece board = Play.Board;
		Piece other = At(1, 0);
		// Keeps the last piece whose kind differs from the corner piece, so the two clicks are
		// unequal.
		foreach (Piece piece in board.PokemonPiece) if (piece.Id != At(0, 0).Id) other = piece;
		play.Do(Click(At(0, 0)), Click(other));
		Assert.Null(board.lastClick);
		// On a full board two inner pieces that do not touch have no path.
		At(1, 1).SetImage(99);
		At(3, 2).SetImage(99);
		// Both now have kind 99, so only the path rule can refuse them.
		play.Do(Click(At(1, 1)), Click(At(3, 2)));
		Assert.Null(board.lastClick);
		// A dropped piece is back at scale 1; 0.9 marks a kept selection, and a piece clicked
		// twice neither joins nor scores.
		Assert.Equal(1f, At(1, 1).transform.localScale.x);
		play.Do(Click(At(0, 0)), Click(At(0, 0)));
		Assert.Same(At(0, 0), board.lastClick);
		Assert.Equal(0.9f, At(0, 0).transform.localScale.x);
		Assert.Equal("0", Score());
	}

	[Fact]
	public void ClearingTheBoardShowsTheResultAndNextDealsALargerLevel()
	{
		var play = Play.New("easy");
		InitPiece board = Play.Board;
		play.Clear();
		// The result window appears about a second after the last pair.
		Assert.False(board.finishLevel.activeSelf);
		play.Do("wait 1");
		Assert.True(board.finishLevel.activeSelf);
		Assert.Equal("Easy", board.lblMucdo.text);
		Assert.Equal("1", board.LblLevel.text);
		Assert.Equal("100", board.lblMoneyLevel.text);
		Assert.Equal("20", board.lbBonus.text);
		// Money is the level's score plus the time bonus: 100 + 20 = 120.
		Assert.Equal("120", board.Money.text);
		play.Do("next");
		// Level 2 grows the easy board from 5 × 4 to 6 × 5 and keeps the score.
		Assert.Equal(6, board.colPiece);
		Assert.Equal(5, board.rowPiece);
		Assert.Equal("Level: 2", board.levelLabel.GetComponent<UILabel>().text);
		Assert.Equal("120", Score());
		play.Join();
		// A pair on level 2 is worth 15, against 10 on level 1.
		Assert.Equal("135", Score());
	}

	[Fact]
	public void ReturnPlaysAgainFromLevelOneAndExitGoesToTheMenu()
	{
		var play = Play.New("normal");
		play.Clear();
		play.Do("wait 1", "return");
		// Return starts level 1 again in the same difficulty, with normal's 8 columns and a score
		// of 0.
		Assert.Equal(1, Play.Board.level);
		Assert.Equal(8, Play.Board.colPiece);
		Assert.Equal("0", Score());
		play.Clear();
		play.Do("wait 1", "exit");
		Assert.Equal("Menu", Engine.level);
	}
}
