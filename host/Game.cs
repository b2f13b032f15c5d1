// The host's part: it loads Menu, takes one typed command at a time, runs the frames, and shows the
// screen as text (the renderer stand-in).
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public class Game
{
	public const float FrameTime = 0.05f;
	const float TimeBetweenCommands = 0.5f;

	public string Start()
	{
		Scenes.Register();
		Engine.Load("Menu");
		Engine.Frame(FrameTime);
		return Show();
	}

	/// <summary>
	/// After the command's handler one frame runs and the screen is shown; then the rest of 0.5 s
	/// passes. "wait N" shows the screen after its N seconds.
	/// </summary>
	public string Do(string line)
	{
		// Splitting into at most two parts keeps everything after the first space whole, so "name
		// Ash Ketchum" gives the name "Ash Ketchum", and an empty line gives one empty word that
		// Handle ignores.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		if (words[0] == "wait")
		{
			float seconds;
			// The invariant culture makes "1.5" parse the same on every machine; on failure no
			// frames run and the screen is shown as it stands.
			if (words.Length < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "wait how long?\n" + Show();
			// For "wait 1": 1 / 0.05 rounds to 20 frames, and Run stops sooner if the game quits.
			Run(seconds);
			return Show();
		}
		string said = Handle(words[0], words.Length > 1 ? words[1] : "");
		// This frame lets Start, Update, coroutines and any scene the handler asked for take
		// effect before the screen is captured.
		Engine.Frame(FrameTime);
		// The screen is taken before the remaining frames run. Anything those frames change, play
		// or show appears with the next command's screen, since Show is what clears the sound and
		// ad lists.
		string screen = (said == null ? "" : said + "\n") + Show();
		// 0.5 - 0.05 leaves 0.45 s, which rounds to 9 frames, so each command costs 10 frames of
		// game time.
		Run(TimeBetweenCommands - FrameTime);
		return screen;
	}

	static void Run(float seconds)
	{
		// The count is rounded to the nearest frame: "wait 0.07" gives 1.4, so 1 frame runs.
		for (int frame = 0; frame < Math.Round(seconds / FrameTime) && !Engine.quit; frame++) Engine.Frame(FrameTime);
	}

	static string Handle(string command, string rest)
	{
		// Splitting on single spaces means "3  4" gives three parts and is refused as a click.
		string[] numbers = rest.Split(' ');
		int x, y;
		switch (command)
		{
		// An empty line runs no handler, but Do still runs the frames and shows the screen.
		case "":
			return null;
		case "click":
			InitPiece board = InitPiece.Instance;
			// x is the column and y the row, the same indexing DrawBoard uses. The bounds test
			// guards the array access, and the null test refuses an emptied cell.
			if (board == null || numbers.Length != 2 || !int.TryParse(numbers[0], out x) || !int.TryParse(numbers[1], out y)
				|| x < 0 || y < 0 || x >= board.colPiece || y >= board.rowPiece || board.PokemonPiece[x, y] == null)
			{
				return "no piece at " + rest;
			}
			return Invoke(board.PokemonPiece[x, y].btn_Click);
		case "key":
			// Press only queues the key. The frame that Do runs next makes it down for that one
			// frame.
			if (rest == "escape") Engine.Press(KeyCode.Escape);
			else if (rest == "menu") Engine.Press(KeyCode.Menu);
			else return "keys: escape, menu";
			return null;
		case "name":
			// The field counts only while shown, that is, while the SaveScore panel's alpha is
			// above 0.
			if (InitPiece.Instance == null || !Shows(InitPiece.Instance.lbHighScoreName)) return "no name field here";
			InitPiece.Instance.lbHighScoreName.GetComponent<UILabel>().text = rest;
			return null;
		}
		// Several buttons share a command, such as the three "exit" buttons of MainGame, so only
		// shown ones match. If more than one is shown, Find takes the one registered first.
		Scenes.Button button = Scenes.buttons.Find(b => b.command == command && Shows(b.gameObject));
		return button == null ? "no button " + command + " here" : Invoke(button.handler);
	}

	/// <summary>
	/// As the engine does, a fault in a handler is logged and the program goes on.
	/// </summary>
	static string Invoke(Action handler)
	{
		try
		{
			handler();
			return null;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e);
			// The full exception goes to standard error, and only its message reaches the screen.
			return "error: " + e.Message;
		}
	}

	/// <summary>
	/// Shown: active in hierarchy and under no panel of alpha 0.
	/// </summary>
	public static bool Shows(GameObject go)
	{
		// The walk starts at the object itself and goes to the root. An alpha-0 panel anywhere on
		// the way hides the whole subtree, which is how SaveScore and GameOver stay hidden while
		// active.
		if (go == null || !go.activeInHierarchy) return false;
		for (Transform t = go.transform; t != null; t = t.parent)
		{
			UIPanel panel = t.GetComponent<UIPanel>();
			if (panel != null && panel.alpha <= 0) return false;
		}
		return true;
	}

	public static string Show()
	{
		var screen = new StringBuilder("== " + Engine.level + " ==\n");
		foreach (GameObject go in Engine.objects)
		{
			// Only shown roots start a drawing, in the order they were created, and Draw recurses
			// only into shown children.
			if (go.transform.parent == null && Shows(go)) Draw(go, "", screen);
		}
		if (Engine.played.Count > 0) screen.Append("sounds: " + string.Join(", ", Engine.played) + "\n");
		if (AndroidAdMobController.instance.shown.Count > 0) screen.Append("ads: " + string.Join(", ", AndroidAdMobController.instance.shown) + "\n");
		// Clearing both lists here means each screen lists only the sounds and ads since the
		// previous screen.
		Engine.played.Clear();
		AndroidAdMobController.instance.shown.Clear();
		return screen.Append("> ").ToString();
	}

	static void Draw(GameObject go, string indent, StringBuilder screen)
	{
		screen.Append(indent + go.name);
		foreach (Scenes.Button button in Scenes.buttons)
		{
			if (button.gameObject == go) screen.Append(" [" + button.command + "]");
		}
		UILabel label = go.GetComponent<UILabel>();
		// A multi-line label becomes one line: "Level\n5\n" prints as "Level / 5".
		if (label != null) screen.Append(" \"" + label.text.TrimEnd('\n').Replace("\n", " / ") + "\"");
		UISprite sprite = go.GetComponent<UISprite>();
		if (sprite != null)
		{
			screen.Append(" <" + sprite.spriteName + ">");
			if (sprite.fillAmount != 1) screen.Append(" fill " + Number(sprite.fillAmount));
			Color c = sprite.color;
			// Alpha is part of the test but not printed, so a white sprite at alpha 0.5 prints
			// "colour (1, 1, 1)".
			if (c.r != 1 || c.g != 1 || c.b != 1 || c.a != 1) screen.Append(" colour (" + Number(c.r) + ", " + Number(c.g) + ", " + Number(c.b) + ")");
		}
		if (go.animation != null && go.animation.IsPlaying("ButtonAnim")) screen.Append(" playing ButtonAnim");
		if (go.GetComponent<UIViewport>() != null)
		{
			// This reads the Camera on the same object as the UIViewport, as Scenes builds the
			// viewport object with both.
			Rect r = go.GetComponent<Camera>().rect;
			screen.Append(" rect (" + Number(r.x) + ", " + Number(r.y) + ", " + Number(r.width) + ", " + Number(r.height) + ") size " + Number(go.GetComponent<Camera>().orthographicSize));
		}
		screen.Append("\n");
		InitPiece board = go.GetComponent<InitPiece>();
		if (board != null)
		{
			DrawBoard(board, indent + "  ", screen);
			// Returning here keeps the piece and line clones under the board from also being
			// listed one by one as objects.
			return;
		}
		foreach (Transform child in go.transform)
		{
			if (Shows(child.gameObject)) Draw(child.gameObject, indent + "  ", screen);
		}
	}

	/// <summary>
	/// Sprite names by column and row: * selected, ! hinted, . empty; then the match line's segments.
	/// </summary>
	static void DrawBoard(InitPiece board, string indent, StringBuilder screen)
	{
		Piece[,] pieces = board.PokemonPiece;
		// Only the prefab matching the current skin mode is named, with "(Clone)" added to match
		// the copies' names.
		string prefab = (SkinMode.Modeskin == Modeskin.Skin1 ? board.piece : board.pieceSkin2).name + "(Clone)";
		screen.Append(indent + "board of " + prefab + ", " + board.colPiece + " x " + board.rowPiece + " (* selected, ! hinted, . empty)\n" + indent + "   ");
		for (int x = 0; x < board.colPiece; x++) screen.Append(x.ToString().PadLeft(5));
		for (int y = 0; y < board.rowPiece; y++)
		{
			screen.Append("\n" + indent + y.ToString().PadLeft(3));
			for (int x = 0; x < board.colPiece; x++)
			{
				Piece piece = pieces[x, y];
				string cell = ".";
				if (piece != null)
				{
					// The sprite comes from the piece's first child, the "Image" that PiecePrefab
					// creates first.
					cell = piece.transform.GetChild(0).GetComponent<UISprite>().spriteName;
					if (piece.transform.localScale.x < 1) cell = "*" + cell;
					// "!" goes on after "*", so a selected, hinted piece prints as "!*name".
					if (piece.animation.IsPlaying("PieceAnim")) cell = "!" + cell;
				}
				screen.Append(cell.PadLeft(5));
			}
		}
		screen.Append("\n");
		foreach (Transform child in board.transform)
		{
			if (child.name != board.prbLine.name + "(Clone)") continue;
			Vector3 middle = child.localPosition;
			// The line sprite's height is its length, centred on its local position. A z rotation
			// within 1 degree of 90 makes it horizontal; otherwise it is taken as vertical. For
			// example, middle (10, 20), height 40 and z 90 print "line (-10, 20)-(30, 20)".
			float half = child.GetComponent<UISprite>().height / 2f;
			bool across = Math.Abs(child.localEulerAngles.z - 90) < 1;
			screen.Append(indent + "line (" + Number(middle.x - (across ? half : 0)) + ", " + Number(middle.y - (across ? 0 : half)) + ")-("
				+ Number(middle.x + (across ? half : 0)) + ", " + Number(middle.y + (across ? 0 : half)) + ")\n");
		}
	}

	static string Number(float value)
	{
		// "0.##" drops trailing zeros and keeps at most two decimals: 1 prints "1", 0.5 prints
		// "0.5" and 0.333 prints "0.33".
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
