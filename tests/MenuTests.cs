/*
 * Checks the menu scene through Play: the banner picked by Globals.select, the timed intro, the
 * moves between the skin, menu and option groups, the skin that picks the piece prefab, each
 * difficulty's board and timer, continue without a save, the high-score lists and the viewport
 * camera.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void OpeningTheMenuAsksForTheBannerPlaysTheIntroAndSwitchesGroups()
	{
		var play = new Play(select: 2);
		// Play's default select of 2 asks for banner unit A at the bottom centre; select 3 asks
		// for B.
		Assert.Contains("ads: banner YOUR_BANNER_AD_UNIT_ID_A BANNER at LowerCenter", play.screen);
		Assert.Contains("groupSkin", play.screen);
		Assert.DoesNotContain("sounds: intro", play.screen);
		// The intro sound plays within the first half second, not on the opening frame, and the
		// skin group gives way to the option group between 1.9 and 2 seconds.
		Assert.Contains("sounds: intro", play.Do("wait 0.5"));
		Assert.Contains("groupSkin", play.Do("wait 1.4"));
		string menu = play.Do("wait 0.1");
		Assert.DoesNotContain("groupSkin", menu);
		Assert.Contains("groupOption", menu);
		Assert.Contains("ads: banner YOUR_BANNER_AD_UNIT_ID_B", new Play(select: 3).screen);
	}

	[Fact]
	public void TouchPlaysTheTitleAnimationThenShowsTheMenu()
	{
		var play = new Play();
		play.Do("touch");
		Globals globals = MenuScript.Instance.GetComponent<Globals>();
		// Touch starts the title animation, hides the touch prompt and shows the menu group
		// together.
		Assert.True(globals.anim.activeSelf);
		Assert.False(globals.touch.activeSelf);
		Assert.True(MenuScript.Instance.groupMenu.activeSelf);
	}

	[Fact]
	public void StartBackAndTheMenuKeyMoveBetweenGroups()
	{
		var play = new Play();
		MenuScript menu = MenuScript.Instance;
		// The two seconds let the skin group give way before the touch, as traced in the first
		// test.
		play.Do("wait 2", "touch", "start");
		Assert.False(menu.groupMenu.activeSelf);
		Assert.True(menu.groupOption.activeSelf);
		play.Do("back");
		Assert.True(menu.groupMenu.activeSelf);
		Assert.False(menu.groupOption.activeSelf);
		// Back also hides the high-score labels.
		Assert.False(menu.lbName.activeSelf);
		Assert.False(menu.lbScore.activeSelf);
		// The Menu key opens the skin group in place of the menu.
		play.Do("key menu");
		Assert.True(menu.groupSkin.activeSelf);
		Assert.False(menu.groupMenu.activeSelf);
	}

	[Theory]
	[InlineData("skin2", "pieceSkin2(Clone)")]
	[InlineData("skin1", "piece(Clone)")]
	public void ThePickedSkinsPrefabBuildsTheBoard(string skin, string prefab)
	{
		var play = new Play();
		// The other skin is set first, so the board shows whether the command changed it; the
		// piece name is the prefab's with the stub's "(Clone)" ending.
		SkinMode.Modeskin = skin == "skin1" ? Modeskin.Skin2 : Modeskin.Skin1;
		play.Do(skin, "wait 2", "easy");
		Assert.Equal(prefab, Play.Board.PokemonPiece[0, 0].name);
	}

	/// <summary>
	/// Mode.Nomal is the enum's own spelling; seconds is the timer's full count, 120, 240 or 360.
	/// </summary>
	[Theory]
	[InlineData("easy", Mode.Easy, 5, 4, 120)]
	[InlineData("normal", Mode.Nomal, 8, 6, 240)]
	[InlineData("hard", Mode.Hard, 13, 6, 360)]
	public void EachDifficultyStartsItsGame(string button, Mode mode, int columns, int rows, float seconds)
	{
		Play.New(button);
		Assert.Equal("MainGame", Engine.level);
		Assert.Equal(mode, GameMode.Mode);
		Assert.Equal(columns, Play.Board.colPiece);
		Assert.Equal(rows, Play.Board.rowPiece);
		Assert.Equal(seconds, TimerCount.Instance.countTime);
	}

	[Fact]
	public void ContinueWithNoSavedGameStaysAndSaysSo()
	{
		var play = new Play();
		play.Do("wait 2", "touch");
		// The stub's Debug.Log writes to the console, so the message is caught there; finally puts
		// the console back even when a step throws.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			play.Do("continue");
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Contains("Dont have saved data", log.ToString());
		Assert.Equal("Menu", Engine.level);
		Assert.True(MenuScript.Instance.groupMenu.activeSelf);
	}

	[Fact]
	public void HighScoresShowEachDifficultyBestFirst()
	{
		var play = new Play();
		GameMode.Mode = Mode.Hard;
		// The flag, not the mode, picks the list: with the mode at hard, the two scores flagged
		// true land in the easy list, which the high-score screen opens on, and Hal's lands in
		// hard.
		SaveData.SaveHighScore(new HighScore("Hal", 70), false);
		SaveData.SaveHighScore(new HighScore("Eve", 30), true);
		SaveData.SaveHighScore(new HighScore("Ed", 90), true);
		play.Do("wait 2", "touch", "highscore");
		// Names and scores are joined by " / ", best first; an empty list shows an empty label.
		Assert.Contains("lbName \"Ed / Eve\"", play.screen);
		Assert.Contains("lbScore \"90 / 30\"", play.screen);
		Assert.Contains("lbName \"Hal\"", play.Do("hs-hard"));
		Assert.Contains("lbName \"\"", play.Do("hs-normal"));
		Assert.Contains("lbName \"Ed / Eve\"", play.Do("hs-easy"));
	}

	[Fact]
	public void ExitEndsTheProgram()
	{
		var play = new Play();
		play.Do("wait 2", "touch", "exit");
		// Engine.quit is set by the stub's Application.Quit.
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheViewportCameraFollowsItsCorners()
	{
		// Corners (-1, 0.6) and (0.2, -0.4) seen by an 800 x 480 camera of size 1 at the origin.
		Assert.Contains("Viewport Camera rect (0.2, 0.3, 0.36, 0.5) size 0.5", new Play().screen);
	}
}
