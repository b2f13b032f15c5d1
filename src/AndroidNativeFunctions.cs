/*
 * Declares the delegates, enums and banner interface shared with the ad and Google-service code.
 * MenuScript gets a GoogleMobileAdBanner anchored lower-centre with size BANNER and calls Show on
 * it. The explicit numbers on several enums fix each member's integer value whatever the
 * declaration order.
 */
using UnityEngine;


public enum AndroidDialogResult {
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}

public delegate void DataEventHandlerFunction(CEvent e);
public delegate void EventHandlerFunction();

public enum GoogleGenger{
	Unknown = 2,
	Male = 1,
	Female = 0
}
public enum FacebookProfileImageSize {
	large,
	normal,
	small,
	square
}

				
public interface GoogleMobileAdBanner {
	
	void Hide();
	void Show ();
	void Refresh ();
	
	int id { get; }
	bool IsLoaded { get; }
	bool IsOnScreen { get; }
	bool ShowOnLoad { get; set; }

	GADBannerSize size { get; }
	
	TextAnchor anchor { get; }
	
	/// <summary>
	/// Two overloads let a listener take either no argument or the CEvent passed through
	/// DataEventHandlerFunction.
	/// </summary>
	void addEventListener (string eventName, EventHandlerFunction handler);
	void addEventListener (string eventName, DataEventHandlerFunction handler);

}
public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}
/// <summary>
/// Plain int constants, numbered 0 to 3, rather than an enum.
/// </summary>
public static class GoogleCloudSlot {
	public const int SLOT_0 = 0;
	public const int SLOT_1 = 1;
	public const int SLOT_2 = 2;
	public const int SLOT_3 = 3;
}
public enum GPConnectionState {
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}
public enum GooglePurchaseState {
	PURCHASED = 0,
	CANCELED = 1,
	REFUNDED = 2
}
public enum GPCollectionType {
	GLOBAL = 1,
	FRIENDS = 0
}
public enum GPBoardTimeSpan {
	ALL_TIME = 2,
	WEEK = 1,
	TODAY = 0
}
public enum GPAchievementState {
	STATE_UNLOCKED = 0,
	STATE_REVEALED = 1,
	STATE_HIDDEN = 2
}
public enum GPAchievementType {
	TYPE_STANDARD = 0,
	TYPE_INCREMENTAL = 1
}
