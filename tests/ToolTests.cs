/*
 * Checks the in-game tools: the countdown with its bar and the save-score prompt, the find and
 * shuffle buttons and their cooldowns, pause, escape and the confirm window, and the sound switch.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ToolTests
{
	static UISprite Sprite(GameObject go)
	{
		return go.GetComponent<UISprite>();
	}

	[Fact]
	public void TheTimerCountsDownDrainsTheBarAndAsksToSaveWhenTimeIsUp()
	{
		var play = Play.New("easy");
		TimerCount timer = TimerCount.Instance;
		timer.currentTime = 91;
		play.Do("wait 30.5");
		// From 91 seconds, waiting 30.5 leaves 60.5, shown as 01:00; on easy's 120-second count
		// the bar is about half full and its green about half, compared to two decimals.
		Assert.Equal("01:00", timer.objTimer.GetComponent<UILabel>().text);
		Assert.Equal(0.5f, Sprite(timer.objHpBar).fillAmount, 2);
		Assert.Equal(0.5f, Sprite(timer.objHpBar).color.g, 2);
		Assert.Equal(0f, Play.Board.SaveScore.alpha);
		play.Do("wait 61");
		// Once time runs out the save-score prompt shows and the timer is paused.
		Assert.Equal(1f, Play.Board.SaveScore.alpha);
		Assert.True(timer.Pause);
	}

	[Fact]
	public void YesRecordsTheNamedScoreAndNoOnlyShowsGameOver()
	{
		var play = Play.New("easy");
		play.Join();
		TimerCount.Instance.currentTime = 0.1f;
		// With 0.1 s left, one second ends the game; the named score of one pair, 10, is recorded
		// and the saved game is gone.
		play.Do("wait 1", "name Ann", "yes");
		Assert.Equal(1f, Play.Board.GameOver.alpha);
		Assert.False(SaveData.HasSave());
		play.Do("exit", "wait 2", "touch", "highscore");
		Assert.Contains("lbName \"Ann\"", play.screen);
		Assert.Contains("lbScore \"10\"", play.screen);
		play.Do("normal");
		TimerCount.Instance.currentTime = 0.1f;
		play.Do("wait 1", "no", "wait 1");
		// No hides the prompt, shows game over and records nothing in the normal list.
		Assert.Equal(0f, Play.Board.SaveScore.alpha);
		Assert.Equal(1f, Play.Board.GameOver.alpha);
		SaveData.LoadHighScore();
		Assert.Empty(HighScore.lstHighScoreNomal);
	}

	static List<Piece> Hinted()
	{
		var hinted = new List<Piece>();
		// A hinted piece plays PieceAnim; the stub's Animation reports the last clip crossfaded.
		foreach (Piece piece in Play.Board.PokemonPiece) if (piece.animation.IsPlaying("PieceAnim")) hinted.Add(piece);
		return hinted;
	}

	[Fact]
	public void FindHintsAJoinablePairOnlyAfterItsCooldown()
	{
		var play = Play.New("easy");
		// Right after the deal find is still cooling down; after 60 s it hints one joinable pair
		// of one kind and disables itself.
		play.Do("find");
		Assert.Empty(Hinted());
		play.Do("wait 60", "find");
		List<Piece> hinted = Hinted();
		Assert.Equal(2, hinted.Count);
		Assert.Equal(hinted[0].Id, hinted[1].Id);
		Assert.True(Play.Board.min_way(hinted[0].X, hinted[0].Y, hinted[1].X, hinted[1].Y));
		Assert.False(Play.Board.goFind.GetComponent<CountdownButton>().enable);
	}

	[Fact]
	public void ShuffleMixesTheTilesOnlyAfterItsCooldown()
	{
		var play = Play.New("easy");
		int[,] before = (int[,])Play.Board.Matrix.Clone();
		play.Do("shuffle");
		// Before its cooldown shuffle leaves the tiles as they were; afterwards its countdown
		// restarts above 59 s and a joinable pair remains.
		Assert.Equal(before, Play.Board.Matrix);
		play.Do("wait 60", "shuffle");
		CountdownButton shuffle = Play.Board.goReset.GetComponent<CountdownButton>();
		Assert.False(shuffle.enable);
		Assert.True(shuffle.currentTime > 59);
		Assert.True(Play.Board.CanEat());
	}

	[Fact]
	public void PauseAndEscapeStopTheTimerAndTheConfirmWindowResumesResetsOrSavesAndLeaves()
	{
		var play = Play.New("easy");
		TimerCount timer = TimerCount.Instance;
		play.Do("pause");
		float paused = timer.currentTime;
		// Time stands still while paused and runs again after resume.
		play.Do("wait 2", "resume", "wait 1");
		Assert.Equal(paused - 1.5f, timer.currentTime, 1);
		play.Do("key escape", "wait 2");
		Assert.True(timer.Pause);
		play.Join();
		// Reset clears the score and unpauses the timer.
		play.Do("reset");
		Assert.Equal("0", Play.Board.moneyLabel.GetComponent<UILabel>().text);
		Assert.False(timer.Pause);
		play.Join();
		play.Do("wait 10", "pause");
		int[,] board = (int[,])Play.Board.Matrix.Clone();
		float time = timer.currentTime, find = Play.Board.goFind.GetComponent<CountdownButton>().currentTime;
		// Exit saves the paused game; continue restores the tiles, score, level and both counts to
		// the whole second.
		play.Do("exit");
		Assert.Equal("Menu", Engine.level);
		play.Do("wait 2", "touch", "continue");
		Assert.Equal(board, Play.Board.Matrix);
		Assert.Equal("10", Play.Board.moneyLabel.GetComponent<UILabel>().text);
		Assert.Equal("Level: 1", Play.Board.levelLabel.GetComponent<UILabel>().text);
		Assert.Equal((int)time, TimerCount.Instance.currentTime, 0);
		Assert.Equal((int)find, Play.Board.goFind.GetComponent<CountdownButton>().currentTime, 0);
	}

	[Fact]
	public void SoundSwitchesTheButtonAndTheCamerasAudio()
	{
		var play = Play.New("easy");
		AudioSource audio = TimerCount.Instance.camera.GetComponent<AudioSource>();
		// Sound mutes the camera's AudioSource and swaps the sprite; a join while muted plays
		// nothing, and a second press restores both.
		play.Do("sound");
		Assert.Equal("mute", Sprite(TimerCount.Instance.sound).spriteName);
		Assert.True(audio.mute);
		play.Join();
		Assert.DoesNotContain("sounds:", play.Do("wait 0"));
		play.Do("sound");
		Assert.Equal("sound", Sprite(TimerCount.Instance.sound).spriteName);
		Assert.False(audio.mute);
	}
}
