// Ads, the no-ads purchase, sharing, reset and quit.
using System;
using System.Reflection;
using OnePF;
using UnityEngine;
using Xunit;

public class OutsideTests : Game
{
	[Fact]
	public void BannerModeShowsTheBannerOnDeathAndTheMenuHidesIt()
	{
		// RECLAMA=1 is the saved ad mode before the press; choosing the banner sets it to 0 and
		// shows the banner at once.
		Start("TRENER=1", "RECLAMA=1");
		Press("ADMOB");
		Assert.Equal(0, PlayerPrefs.GetInt("RECLAMA"));
		AdBanner banner = server.ADSObj.GetComponent<AdBanner>();
		Assert.True(banner.shown);
		Press("ADSMENUSHOW");
		Assert.True(server.ADMOBSELECT.activeSelf);
		Assert.False(banner.shown);
		Press("TAPTOPLAY");
		// A wrong tap ends the run, and the banner returns on the death screen.
		Hop(false);
		Press("wait 1");
		Assert.True(banner.shown);
		Press("DEADCALLHIDE");
		Assert.False(banner.shown);
	}

	[Fact]
	public void FullScreenModeShowsAnAdEverySixthDeath()
	{
		// The counter starts at 4. The first death raises it to 5 without an ad. The next death
		// shows the ad and resets it to 0, so counting from 0 the ad falls on the sixth death.
		Start("TRENER=1", "SHOWADSBUDDIZ=4");
		Press("ADDUDDIZ");
		Press("ADSMENUSHOW");
		Assert.True(server.ADBUDDIZSELECT.activeSelf);
		Press("TAPTOPLAY");
		// No tap is made, so the cube rides past the edge and dies within the wait.
		Press("wait 2");
		Assert.DoesNotContain("full-screen", output.ToString());
		Assert.Equal(5, PlayerPrefs.GetInt("SHOWADSBUDDIZ"));
		Press("MENU");
		Press("wait 1");
		Press("TAPTOPLAY");
		Press("wait 2");
		Assert.Contains("ads: full-screen ad shown", output.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("SHOWADSBUDDIZ"));
		// In full-screen mode the banner stays hidden even on death.
		Assert.False(server.ADSObj.GetComponent<AdBanner>().shown);
	}

	[Fact]
	public void NoAdsIsBoughtOnlyWhenTheStoreSaysPaid()
	{
		Start("RECLAMA=1");
		Press("BUY_NO_ADS");
		// The store in use never reports payment, so the press alone changes nothing.
		Assert.Contains("no_ads not bought", output.ToString());
		Assert.Equal(1, PlayerPrefs.GetInt("RECLAMA"));
		// A field-like event is backed by a private static field of the same name. Reading it by
		// reflection raises the event from outside its class. It is null unless the game
		// subscribed during Start.
		Action<Purchase> succeeded = (Action<Purchase>)typeof(OpenIABEventManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		succeeded(new Purchase { Sku = "coins" });
		Assert.Equal(1, PlayerPrefs.GetInt("RECLAMA"));
		succeeded(new Purchase { Sku = "no_ads" });
		// Only the no_ads product moves RECLAMA to 2. Another product leaves it at 1.
		Assert.Equal(2, PlayerPrefs.GetInt("RECLAMA"));
	}

	[Fact]
	public void SharingOpensAddressesWithTheHighScore()
	{
		Start("HIGHTSCORE=12");
		Press("SHARETWITTER");
		Press("SHAREVK");
		Press("SHOPDANIL");
		string said = output.ToString();
		// The high score 12 must appear inside the text of each share address.
		Assert.Matches("open http://twitter.com/intent/tweet\\?text=.* 12, .*&url=https://", said);
		Assert.Matches("open http://m.vk.com/share.php\\?url=https://.*&title=.* 12 ", said);
		Assert.Contains("open https://play.google.com/store/apps/dev?id=", said);
	}

	[Fact]
	public void ResetClearsEverySaveAndLeavesSkinZero()
	{
		Start("HIGHTSCORE=40", "MONEY=70", "LEADERBOARD9=3", "OBJECTBUY3=1", "OBJECTSET3=1", "OBJECTSETSKIN=3", "SOUND=1", "SHOWSHOPSCORE1=1");
		Press("RESETDATA");
		foreach (string key in new[] { "HIGHTSCORE", "MONEY", "LEADERBOARD9", "OBJECTBUY3", "OBJECTSET3", "OBJECTSETSKIN", "SOUND", "SHOWSHOPSCORE1" })
			Assert.Equal(0, PlayerPrefs.GetInt(key));
		// The bitwise and is 1 only if skin 0 is both bought and set again after the reset.
		Assert.Equal(1, PlayerPrefs.GetInt("OBJECTSET0") & PlayerPrefs.GetInt("OBJECTBUY0"));
		Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<RESETDATA>());
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Start();
		Press("QUIT");
		Assert.True(Engine.quit);
	}
}
