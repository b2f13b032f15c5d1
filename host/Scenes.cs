// Builds the two scenes in code, as their scene files would: objects carrying the project's
// components with every field the scripts read wired, in the start states the scripts imply. Art and
// sound are blank placeholders.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// A button of the scene on screen: the command that clicks it, its object and its handler.
	/// </summary>
	public class Button
	{
		public string command;
		public GameObject gameObject;
		public Action handler;
	}

	/// <summary>
	/// Each builder clears this list first, so only the buttons of the scene just loaded can be
	/// clicked.
	/// </summary>
	public static readonly List<Button> buttons = new List<Button>();

	/// <summary>
	/// Build order 0 Menu, 1 MainGame.
	/// </summary>
	public static void Register()
	{
		// Registration order sets the build index, so changing the order renumbers the scenes.
		Engine.Register("Menu", BuildMenu);
		Engine.Register("MainGame", BuildMainGame);
	}

	static void BuildMenu()
	{
		buttons.Clear();
		Node("Main Camera", null).AddComponent<Camera>();
		GameObject root = Node("Menu", null);
		MenuScript menu = root.AddComponent<MenuScript>();
		Globals globals = root.AddComponent<Globals>();
		AddSounds(root);
		menu.bgPikachu = Node("background", root).AddComponent<UITexture>();
		globals.gameName = Sprite("gameName", root, "title").gameObject;
		// The title animation and the three menu groups start inactive, so at first only the
		// title, the touch label and the skin group are shown.
		globals.anim = Node("titleAnimation", root, false);
		globals.anim.AddComponent<Animation>();
		// The title animation is a blank placeholder, so its end event follows at once.
		globals.touch = Add("touch", Label("touch", root, "Touch to start").gameObject, () => { globals.Touch(); menu.AnimStoped(); });

		menu.groupMenu = Node("groupMenu", root, false);
		globals.btnStart = Add("start", SpriteNode("btnStart", menu.groupMenu), menu.btnStart_Click);
		globals.btnContinue = Add("continue", SpriteNode("btnContinue", menu.groupMenu), menu.btnContinue_Click);
		globals.btnHighScore = Add("highscore", SpriteNode("btnHighScore", menu.groupMenu), menu.btnHighScore_Click);
		globals.btnExit = Add("exit", SpriteNode("btnExit", menu.groupMenu), menu.btnExit_Click);

		menu.groupOption = Node("groupOption", root, false);
		// These difficulty handlers are kept only in the button list, so typing the command is the
		// only way to reach them.
		Add("easy", SpriteNode("btnEasy", menu.groupOption), menu.btnEasy_Click);
		Add("normal", SpriteNode("btnNomal", menu.groupOption), menu.btnNomal_click);
		Add("hard", SpriteNode("btnHard", menu.groupOption), menu.btnHard_Click);
		// Both option and high-score groups have a "back" button with the same handler; Game picks
		// whichever group is shown.
		menu.btnBack = Add("back", SpriteNode("btnBack", menu.groupOption), menu.btnBack_Click);

		menu.groupHighScore = Node("groupHighScore", root, false);
		// The fields btnEasy, btnNomal and btnHard receive the high-score buttons, not the
		// difficulty buttons built above.
		menu.btnEasy = Add("hs-easy", SpriteNode("btnHighScoreEasy", menu.groupHighScore), menu.btnHighScoreEasy_Click);
		menu.btnNomal = Add("hs-normal", SpriteNode("btnHighScoreNomal", menu.groupHighScore), menu.btnHighScoreNomal_Click);
		menu.btnHard = Add("hs-hard", SpriteNode("btnHighScoreHard", menu.groupHighScore), menu.btnHighScoreHard_Click);
		menu.lbName = Label("lbName", menu.groupHighScore, "").gameObject;
		menu.lbScore = Label("lbScore", menu.groupHighScore, "").gameObject;
		Add("back", SpriteNode("btnBack", menu.groupHighScore), menu.btnBack_Click);

		menu.groupSkin = Node("groupSkin", root);
		menu.skin = new List<GameObject>
		{
			Add("skin1", SpriteNode("btnSkin1", menu.groupSkin), menu.btnSkin1_Click),
			Add("skin2", SpriteNode("btnSkin2", menu.groupSkin), menu.btnSkin2_Click)
		};
		// These two sprites are not registered, so no command clicks them.
		menu.btnBackSkin = SpriteNode("btnBackSkin", menu.groupSkin);
		menu.btnNextSkin = SpriteNode("btnNextSkin", menu.groupSkin);

		// The viewport camera is a root, while its two corners are Menu children at fixed local
		// positions.
		GameObject viewport = Node("Viewport Camera", null);
		viewport.AddComponent<Camera>();
		UIViewport uiViewport = viewport.AddComponent<UIViewport>();
		uiViewport.topLeft = Node("topLeft", root).transform;
		uiViewport.topLeft.localPosition = new Vector3(-1f, 0.6f, 0);
		uiViewport.bottomRight = Node("bottomRight", root).transform;
		uiViewport.bottomRight.localPosition = new Vector3(0.2f, -0.4f, 0);
	}

	static void BuildMainGame()
	{
		buttons.Clear();
		GameObject camera = Node("Main Camera", null);
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		GameObject root = Node("Game", null);
		TimerCount timer = root.AddComponent<TimerCount>();
		AddSounds(root);
		GlobalSettings settings = root.AddComponent<GlobalSettings>();
		timer.camera = camera;
		GameObject showTime = Node("showTime", root);
		timer.objTimer = Label("timer", showTime, "").gameObject;
		timer.objHpBar = SpriteNode("hpBar", showTime);
		timer.objSmile = SpriteNode("smile", showTime);
		timer.sound = SpriteNode("sound", root);
		// The UISprite must already exist, as SpriteNode ensures, because setting normalSprite
		// writes the sprite name onto it.
		timer.sound.AddComponent<UIButton>().normalSprite = "sound";
		Add("sound", timer.sound, timer.btnSound_Click);
		GameObject score = Label("score", root, "0").gameObject;
		GameObject level = Label("level", root, "Level: 1").gameObject;
		// Cooldown returns the inner sprite, so goFind and goReset get that sprite, not its holder
		// with the Animation.
		GameObject find = Cooldown("find", root);
		GameObject reset = Cooldown("shuffle", root);

		GameObject confirm = Node("confirmWindow", root, false);
		ConfirmWindow confirmWindow = confirm.AddComponent<ConfirmWindow>();
		confirmWindow.confirmWindows = confirm;
		// ConfirmWindow, GlobalSettings and PauseButton all refer to this one object, built
		// inactive.
		settings.confirmWd = confirm;
		GameObject pause = SpriteNode("btnPause", root);
		pause.AddComponent<PauseButton>().confirmWd = confirm;
		Add("pause", pause, pause.GetComponent<PauseButton>().btnPause_Click);

		GameObject board = Node("Board", null);
		InitPiece game = board.AddComponent<InitPiece>();
		game.moneyLabel = score;
		game.levelLabel = level;
		game.goFind = find;
		game.goReset = reset;
		game.showTime = showTime;
		game.piece = PiecePrefab("piece");
		game.pieceSkin2 = PiecePrefab("pieceSkin2");
		// prbLine is taken out of the scene as a prefab. DrawBoard recognises its copies by its
		// name plus "(Clone)".
		game.prbLine = Node("prbLine", null);
		game.prbLine.AddComponent<UISprite>().spriteName = "line";
		Engine.Prefab(game.prbLine);
		// The confirm window's "exit" is registered before those of finishLevel and GameOver, so
		// it wins when more than one is shown.
		Add("resume", SpriteNode("btnResume", confirm), confirmWindow.btnResume_Click);
		Add("reset", SpriteNode("btnReset", confirm), confirmWindow.btnReset_Click);
		Add("exit", SpriteNode("btnExit", confirm), confirmWindow.btnExit_Click);

		game.finishLevel = Node("finishLevel", null, false);
		game.lblMucdo = Label("mode", game.finishLevel, "");
		game.LblLevel = Label("level", game.finishLevel, "");
		game.lblMoneyLevel = Label("points", game.finishLevel, "");
		game.lbBonus = Label("bonus", game.finishLevel, "");
		game.Money = Label("total", game.finishLevel, "");
		Add("next", SpriteNode("btnNext", game.finishLevel), game.btnNext_Click);
		Add("return", SpriteNode("btnReturn", game.finishLevel), game.btnReturn_Click);
		Add("exit", SpriteNode("btnExit", game.finishLevel), game.btnExit_Click);

		GameObject saveScore = Node("SaveScore", null);
		game.SaveScore = saveScore.AddComponent<UIPanel>();
		// SaveScore and GameOver stay active, but alpha 0 hides them from Game.Shows until a
		// script raises it.
		game.SaveScore.alpha = 0;
		FinishWindows finish = saveScore.AddComponent<FinishWindows>();
		// "Guest" is the default name; the "name" command overwrites this label's text.
		game.lbHighScoreName = Label("name", saveScore, "Guest").gameObject;
		Add("yes", SpriteNode("btnYes", saveScore), finish.btnYes_Click);
		Add("no", SpriteNode("btnNo", saveScore), finish.btnNo_Click);

		GameObject gameOver = Node("GameOver", null);
		game.GameOver = gameOver.AddComponent<UIPanel>();
		game.GameOver.alpha = 0;
		Label("gameOver", gameOver, "Game over");
		Add("return", SpriteNode("btnReturn", gameOver), game.btnReturn_Click);
		Add("exit", SpriteNode("btnExit", gameOver), game.btnExit_Click);
	}

	/// <summary>
	/// A root with Piece and Animation; its first child "Image" carries UISprite and UIButton.
	/// </summary>
	static GameObject PiecePrefab(string name)
	{
		GameObject piece = Node(name, null);
		piece.AddComponent<Piece>();
		piece.AddComponent<Animation>();
		// Image must stay the first child, because DrawBoard reads the piece sprite through
		// GetChild(0).
		GameObject image = Sprite("Image", piece, "").gameObject;
		image.AddComponent<UIButton>();
		// Unlisting keeps the prefab out of drawing and the frame loop, so it exists only to be
		// copied.
		Engine.Prefab(piece);
		return piece;
	}

	/// <summary>
	/// A CountdownButton on a sprite whose parent has the Animation it plays when ready.
	/// </summary>
	static GameObject Cooldown(string command, GameObject root)
	{
		GameObject holder = Node(command, root);
		holder.AddComponent<Animation>();
		GameObject button = SpriteNode(command + "Cooldown", holder);
		CountdownButton countdown = button.AddComponent<CountdownButton>();
		// The cast gives the conditional a type, since two method groups have none on their own.
		Add(command, button, command == "find" ? (Action)countdown.Search_Click : countdown.Reset_Click);
		return button;
	}

	static void AddSounds(GameObject root)
	{
		Sounds sounds = root.AddComponent<Sounds>();
		sounds.DestroyOB = new AudioClip("destroy");
		sounds.Nhacnen = new AudioClip("music");
		sounds.Pikachu = new AudioClip("intro");
	}

	static GameObject Add(string command, GameObject button, Action handler)
	{
		// Entries are only appended, and a command may repeat across entries.
		buttons.Add(new Button { command = command, gameObject = button, handler = handler });
		return button;
	}

	static GameObject Node(string name, GameObject parent, bool active = true)
	{
		var go = new GameObject(name);
		// The parent is set before SetActive, and every node is active unless the caller passes
		// false.
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static GameObject SpriteNode(string name, GameObject parent)
	{
		// The sprite name is the object's name, which is what Draw prints in angle brackets.
		return Sprite(name, parent, name).gameObject;
	}

	static UISprite Sprite(string name, GameObject parent, string spriteName)
	{
		UISprite sprite = Node(name, parent).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	static UILabel Label(string name, GameObject parent, string text)
	{
		UILabel label = Node(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}
}
