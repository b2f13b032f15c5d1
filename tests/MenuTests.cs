using Xunit;

public class MenuTests
{
	[Fact]
	public void OpeningTheMenuAsksForTheBannerPlaysTheIntroAndSwitchesGroups()
	{
		var play = new Play(select: 2);
		Assert.Contains("ads: banner YOUR_BANNER_AD_UNIT_ID_A BANNER at LowerCenter", play.screen);
		Assert.Contains("groupSkin", play.screen);
		Assert.DoesNotContain("sounds: intro", play.screen);
		Assert.Contains("sounds: intro", play.Do("wait 0.5"));
		Assert.Contains("groupSkin", play.Do("wait 1.4"));
		string menu = play.Do("wait 0.1");
		Assert.DoesNotContain("groupSkin", menu);
		Assert.Contains("groupOption", menu);
	}
}
