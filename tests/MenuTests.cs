// The leaderboard, the shop, pause and sound.
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void LeaderboardListsStoredRowsAndHidesEmptyOnes()
	{
		// Only rows 0 and 1 are saved; every other LEADERBOARD key reads as 0.
		Start("LEADERBOARD0=9", "LEADERBOARD1=4");
		Press("OPENBOARD");
		Press("wait 2");
		Assert.Equal("LEADERBOARD", Application.loadedLevelName);
		Assert.Equal("1. 9", Shown("Row1"));
		Assert.Equal("2. 4", Shown("Row2"));
		// A row with no stored score is hidden by full transparency rather than shown as "3. 0".
		Assert.Equal(0, Find<Text>("Row3").color.a);
		Press("OPENGAME");
		Press("wait 1");
		Assert.Equal("Global", Application.loadedLevelName);
	}

	[Fact]
	public void ShopSellsSkinsForCrystalsAndAppliesScoreSkins()
	{
		// Thirty crystals cover the 20-crystal skin and leave 10. A high score of 30 passes the
		// 25-score skin met four steps to the right.
		Start("MONEY=30", "HIGHTSCORE=30");
		Press("OPENSHOP");
		Press("RIGHT");
		Assert.Equal("20 CRYSTALS", Shown("Price"));
		Assert.Equal("BUY", Shown("Buy"));
		Press("BUY");
		Assert.Equal("Global", Application.loadedLevelName);
		Assert.Equal(10, PlayerPrefs.GetInt("MONEY"));
		Assert.Equal(1, PlayerPrefs.GetInt("SHOWSHOPSCORE0"));
		Assert.Equal("wood", server.cubeSkin.mesh.name);
		// Buying a skin also puts it on: both the mesh and the rotation effect change at once.
		Assert.True(Find<CubeEffects>("CubeModel").rotateCubeX);

		Press("OPENSHOP");
		for (int i = 0; i < 4; i++) Press("RIGHT");
		Assert.Equal("OPENED", Shown("Price"));
		Assert.Equal("APPLY", Shown("Buy"));
		Press("BUY");
		Assert.Equal("lava", server.cubeSkin.mesh.name);
		Assert.Equal(1, PlayerPrefs.GetInt("OBJECTBUY1"));
	}

	[Fact]
	public void ShopLabelsFollowCrystalsScoreAndTheWornSkin()
	{
		// Skin 0 is saved as both bought and worn, so the first label offers SET rather than BUY.
		Start("MONEY=30", "HIGHTSCORE=10", "OBJECTBUY0=1", "OBJECTSET0=1");
		Press("OPENSHOP");
		Assert.Equal("SET", Shown("Buy"));
		Press("RIGHT");
		Press("RIGHT");
		Assert.Equal("50 CRYSTALS", Shown("Price"));
		// 50 crystals against 30 held: the label refuses, and pressing BUY leaves the shop scene
		// in place.
		Assert.Equal("NOT ENOUGH CRYSTALS", Shown("Buy"));
		Press("BUY");
		Assert.Equal("SHOP", Application.loadedLevelName);
		Press("RIGHT");
		Press("RIGHT");
		Assert.Equal("25 SCORE", Shown("Price"));
		// With a score of 10 against the 25 needed, the label shows the player's score instead of
		// a verb.
		Assert.Equal("YOUR SCORE 10", Shown("Buy"));
		Press("LEFT");
		Assert.Equal("100 CRYSTALS", Shown("Price"));
	}

	[Fact]
	public void PauseStopsTimeAndResumes()
	{
		// TRENER=1 marks the tutorial as done, so the jump counter is expected back on screen
		// after resuming.
		Start("TRENER=1");
		Press("TAPTOPLAY");
		Press("PAUSE");
		float z = server.cube.position.z;
		Press("wait 1");
		Assert.Equal(0, Time.timeScale);
		// With timeScale at 0, a full second of waiting must leave the cube where it was.
		Assert.Equal(z, server.cube.position.z);
		Assert.True(server.pauseBackGraund.activeSelf);
		Press("PAUSE");
		Assert.Equal(1, Time.timeScale);
		Assert.False(server.pauseBackGraund.activeSelf);
		Assert.True(server.counJumpText.gameObject.activeSelf);
	}

	[Fact]
	public void MuteHoldsAcrossSceneLoads()
	{
		Start();
		// The reference is taken before the scene changes and checked after, so the test relies on
		// the same audio object surviving both loads.
		Audio audio = GameObject.FindWithTag("Audio").GetComponent<Audio>();
		Press("MUTE");
		// SOUND=1 is the muted state, and 0 the unmuted one.
		Assert.Equal(1, PlayerPrefs.GetInt("SOUND"));
		Assert.True(audio.audio1.mute && audio.audio2.mute);
		Press("OPENBOARD");
		Press("wait 2");
		Press("OPENGAME");
		Press("wait 1");
		Assert.Equal("sound off", server.audioBut.sprite.name);
		Press("MUTE");
		Assert.False(audio.audio1.mute || audio.audio2.mute);
		Assert.Equal(0, PlayerPrefs.GetInt("SOUND"));
	}
}
