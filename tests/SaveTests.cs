/*
 * Checks SaveData: a saved hard game loads back field for field, a record lacking its last two
 * fields still loads, and high scores land in their difficulty's list, best first and five long.
 */
using Xunit;

public class SaveTests
{
	[Fact]
	public void ASavedGameReadsBackFieldForFieldWithOrWithoutTheCooldowns()
	{
		Play.New("hard");
		UserData saved = Play.Board.GetData();
		saved.SearchTime = 12;
		saved.ResetTime = 34;
		SaveData.Save(saved);
		UserData read = SaveData.Load();
		// A fresh hard game: 6 rows, 13 columns, level 1, no coins, not easy; the two cooldowns
		// are set by hand.
		Assert.Equal(new object[] { 6, 13, 1, 0, saved.Time, false, 12, 34 },
			new object[] { read.Row, read.Col, read.Level, read.Coint, read.Time, read.ModeEasy, read.SearchTime, read.ResetTime });
		Assert.Equal(saved.Matrix, read.Matrix);
		foreach (Piece piece in saved.PokemonPiece)
		{
			PokePiece back = read.PokePiece[piece.X, piece.Y];
			Assert.Equal(new[] { piece.Id, piece.X, piece.Y }, new[] { back.Id, back.X, back.Y });
		}
		string text = ES2.Load<string>("save.dat?tag=userData");
		// The stored record is text with '|' between fields; cutting at the last '|' twice drops
		// its last two fields, and the load then gives 0 for both cooldowns.
		text = text.Substring(0, text.LastIndexOf('|'));
		ES2.Save(text.Substring(0, text.LastIndexOf('|')), "save.dat?tag=userData");
		read = SaveData.Load();
		Assert.Equal(saved.Matrix, read.Matrix);
		Assert.Equal(new[] { 0, 0 }, new[] { read.SearchTime, read.ResetTime });
	}

	[Theory]
	[InlineData(Mode.Easy, true, 0)]
	[InlineData(Mode.Nomal, false, 1)]
	[InlineData(Mode.Hard, false, 2)]
	[InlineData(Mode.Continue, false, -1)]
	public void AScoreGoesToItsDifficultysListKeptBestFirstAndCutToFive(Mode mode, bool isEasy, int list)
	{
		new Play();
		GameMode.Mode = mode;
		// Of 30, 90, 10, 60, 50, 60 and 80 plus a late 60, five stay: 90, 80 and three 60s, the
		// late one last among equals; Continue with the flag false fills no list.
		foreach (int score in new[] { 30, 90, 10, 60, 50, 60, 80 }) SaveData.SaveHighScore(new HighScore("P" + score, score), isEasy);
		SaveData.SaveHighScore(new HighScore("Late", 60), isEasy);
		SaveData.LoadHighScore();
		var lists = new[] { HighScore.lstHighScoreEasy, HighScore.lstHighScoreNomal, HighScore.lstHighScoreHard };
		for (int i = 0; i < 3; i++)
		{
			string kept = string.Join(" ", lists[i].ConvertAll(h => h.Name + ":" + h.Score));
			Assert.Equal(i == list ? "P90:90 P80:80 P60:60 P60:60 Late:60" : "", kept);
		}
	}
}
