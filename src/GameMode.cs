using UnityEngine;

public class GameMode {
	public static Mode Mode;
	/// <summary>
	/// Static, so it keeps its value across scene loads; Globals reads it in Awake.
	/// </summary>
	public static bool ShowAdmob=false;
}
