/*
 * Checks the board's rules on hand-laid easy boards: which pairs min_way joins, the time bonus by
 * mode and minutes left, and the reshuffle when no pair can be joined.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class RuleTests
{
	/// <summary>
	/// Lays out the 5 x 4 easy board from rows joined by '|': a letter is a piece of that kind, '#' a
	/// piece of a kind of its own, '.' an empty cell.
	/// </summary>
	static InitPiece Lay(string picture)
	{
		Play.New("easy");
		InitPiece board = Play.Board;
		string[] rows = picture.Split('|');
		for (int y = 0; y < board.rowPiece; y++)
		{
			for (int x = 0; x < board.colPiece; x++)
			{
				char cell = rows[y][x];
				// Matrix has a one-cell border, so cell (x, y) sits at [x + 1, y + 1]; '.' gives
				// -1, a letter its offset from 'A', and '#' 100 plus its index, so (2, 0) gets 102
				// and no two '#' cells share a kind.
				board.Matrix[x + 1, y + 1] = cell == '.' ? -1 : cell == '#' ? 100 + x + y * board.colPiece : cell - 'A';
				board.PokemonPiece[x, y].SetImage(board.Matrix[x + 1, y + 1]);
			}
		}
		return board;
	}

	[Theory]
	[InlineData("#####|#A.A#|#####|#####", true)]
	[InlineData("#####|#A..#|###A#|#####", true)]
	[InlineData("#####|#A.##|##.A#|#####", true)]
	[InlineData("#A#A#|#####|#####|#####", true)]
	[InlineData("#####|#A.##|###A#|#####", false)]
	public void APathHasAtMostTwoTurnsAndMayRunRoundTheOutside(string picture, bool joins)
	{
		// With the A's at (1, 1) and (3, 1) or (3, 2): a straight run over a gap; one turn at (3,
		// 1); two turns through (2, 1) and (2, 2); two turns over the top border round the '#' at
		// (2, 0); and, with (3, 1) and (2, 2) filled, none within two turns.
		InitPiece board = Lay(picture);
		string[] rows = picture.Split('|');
		var ends = new List<int[]>();
		for (int y = 0; y < rows.Length; y++)
		{
			for (int x = 0; x < rows[y].Length; x++) if (rows[y][x] == 'A') ends.Add(new[] { x, y });
		}
		Assert.Equal(joins, board.min_way(ends[0][0], ends[0][1], ends[1][0], ends[1][1]));
	}

	[Theory]
	[InlineData(Mode.Easy, 2, "40")]
	[InlineData(Mode.Easy, 1, "20")]
	[InlineData(Mode.Easy, 0, "10")]
	[InlineData(Mode.Nomal, 5, "60")]
	[InlineData(Mode.Nomal, 4, "40")]
	[InlineData(Mode.Nomal, 2, "20")]
	[InlineData(Mode.Nomal, 1, "10")]
	[InlineData(Mode.Hard, 6, "100")]
	[InlineData(Mode.Hard, 4, "60")]
	[InlineData(Mode.Hard, 2, "30")]
	[InlineData(Mode.Hard, 1, "10")]
	public void TheTimeBonusFollowsTheMinutesLeftByMode(Mode mode, int minutes, string bonus)
	{
		Play.New("easy");
		GameMode.Mode = mode;
		TimerCount.Instance.minute = minutes;
		// No pair is joined, so the score is 0 and Money shows the bonus alone; the mode changes
		// after the deal.
		Play.Board.isWin = true;
		Play.Board.FinishGame();
		Assert.Equal(bonus, Play.Board.lbBonus.text);
		Assert.Equal(bonus, Play.Board.Money.text);
	}

	[Fact]
	public void WhenNoPairIsLeftJoinableTheTilesAreShuffledUntilOneIs()
	{
		// A and B sit crosswise in a 2 × 2 block, so neither pair has a path; checkFinish finds
		// the board unfinished and reshuffles until a pair joins, keeping the same four kinds.
		InitPiece board = Lay(".....|.AB..|.BA..|.....");
		Assert.False(board.CanEat());
		Assert.False(board.checkFinish());
		Assert.True(board.CanEat());
		var left = board.LstPoint().Select(p => board.Matrix[p.X, p.Y]).OrderBy(id => id);
		Assert.Equal(new[] { 0, 0, 1, 1 }, left);
	}
}
