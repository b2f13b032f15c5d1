// Stand-in for the Android ad plugin (it can't be had here): it serves no ads; it records what it was
// asked to show, for the host to print.
using System.Collections.Generic;
using UnityEngine;

public class Singletone<T> where T : class, new()
{
	static T self;

	public static T instance
	{
		get
		{
			if (self == null) self = new T();
			return self;
		}
	}
}

public class CEvent
{
}

public class AndroidAdMobController : Singletone<AndroidAdMobController>
{
	/// <summary>
	/// What it was asked to show, since the host last cleared it.
	/// </summary>
	public readonly List<string> shown = new List<string>();
	internal string bannerUnitId;
	string interstitialUnitId;
	int banners;

	public void Init(string bannerUnitId)
	{
		this.bannerUnitId = bannerUnitId;
	}

	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		return new AndroidADBanner(this, ++banners, anchor, size);
	}

	public void SetInterstisialsUnitID(string unitId)
	{
		interstitialUnitId = unitId;
	}

	public void StartInterstitialAd()
	{
		shown.Add("interstitial " + interstitialUnitId);
	}
}

/// <summary>
/// A banner that loads nothing; Show and Hide only say so.
/// </summary>
public class AndroidADBanner : GoogleMobileAdBanner
{
	readonly AndroidAdMobController controller;

	public AndroidADBanner(AndroidAdMobController controller, int id, TextAnchor anchor, GADBannerSize size)
	{
		this.controller = controller;
		this.id = id;
		this.anchor = anchor;
		this.size = size;
	}

	public int id { get; private set; }
	public bool IsLoaded { get { return false; } }
	public bool IsOnScreen { get; private set; }
	public bool ShowOnLoad { get; set; }
	public GADBannerSize size { get; private set; }
	public TextAnchor anchor { get; private set; }

	public void Show()
	{
		IsOnScreen = true;
		controller.shown.Add("banner " + controller.bannerUnitId + " " + size + " at " + anchor);
	}

	public void Hide()
	{
		IsOnScreen = false;
	}

	public void Refresh()
	{
	}

	public void addEventListener(string eventName, EventHandlerFunction handler)
	{
	}

	public void addEventListener(string eventName, DataEventHandlerFunction handler)
	{
	}
}
