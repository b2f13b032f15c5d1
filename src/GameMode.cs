using UnityEngine;

public class GameMode {
	public static Mode Mode;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Globals reads it in Awake.
	/// </summary>
	public static bool ShowAdmob=false;
}

/// <summary>
/// Nomal is spelt as the scripts spell it; lblMucdo shows these names to the player.
/// </summary>
public enum Mode { Easy, Nomal, Hard, Continue }
