// The start, a run, hazards and crystals, death, the tutorial and the HUD.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : Game
{
	[Fact]
	public void SplashLoadsTheMenuWithStoredScoreCrystalsAndNewBadge()
	{
		Start("HIGHTSCORE=7", "MONEY=30");
		// The splash scene runs inside Start and hands over to the menu before Start returns.
		Assert.Contains("scene: Splash", output.ToString());
		Assert.Equal("Global", Application.loadedLevelName);
		Assert.Equal("7", Shown("HighScore"));
		Assert.Equal("30", Shown("Crystals"));
		Assert.Equal("shop NEW", server.shopSprite.sprite.name);
		Assert.True(GameObject.FindWithTag("Audio"));
	}

	[Fact]
	public void RightTapsScoreAndAWrongTapDies()
	{
		Start("TRENER=1");
		Press("TAPTOPLAY");
		Hop(true);
		Engine.Step();
		// The sign of the turn is not fixed, so only its size of 90 degrees is checked.
		Assert.Equal(90, System.Math.Abs(Find<CubeEffects>("CubeModel").oldrotate));
		Assert.Equal(90, server.cubeChild.transform.eulerAngles.x);
		for (int i = 0; i < 3; i++) Hop(true);
		Assert.Equal("4", Shown("JumpCounter"));
		Assert.True(server.cube.position.y > 0.6f);
		// A floor that has slid below z -20 and carries FreeposFloor shows that passed floors keep
		// moving away.
		Assert.Contains(Engine.Objects, o => o.name == "Floor" && o.transform.position.z < -20 && o.GetComponent<FreeposFloor>());
		Assert.False(server.floorStart);
		Hop(false);
		Press("wait 1");
		// The score stays at 4 after death; the wrong fifth tap does not count.
		Assert.Equal(4, Server.counJump);
		Assert.True(server.cube.position.y < -7);
		Assert.False(server.leftBut.interactable);
	}

	[Fact]
	public void CrystalsCountAndDeathBanksThemWithTheNewHighScore()
	{
		Start("TRENER=1", "MONEY=5", "HIGHTSCORE=1");
		Press("TAPTOPLAY");
		Hop(true);
		Hop(true);
		// Two right hops collect one crystal in this run, and the floating text for it is still
		// visible.
		Assert.Equal(1, Server.money);
		Assert.Contains(Engine.Objects, o => o.GetComponent<TextMesh>() && o.GetComponent<TextMesh>().color.a > 0);
		Hop(false);
		Press("wait 2");
		// The 5 saved crystals plus the 1 collected make 6. The score of 2 beats the stored 1, so
		// it becomes the high score and row 0 of the board.
		Assert.Equal(6, PlayerPrefs.GetInt("MONEY"));
		Assert.Equal(2, PlayerPrefs.GetInt("HIGHTSCORE"));
		Assert.Equal(2, PlayerPrefs.GetInt("LEADERBOARD0"));
		Assert.Equal("2", Shown("Score"));
		Assert.True(Find<Text>("NewScore").gameObject.activeSelf);
		Assert.True(server.cameraPos.position.y <= -7);
		Press("MENU");
		Press("wait 1");
		Assert.Equal("2", Shown("HighScore"));
		// Going back to the menu resets the static score.
		Assert.Equal(0, Server.counJump);
	}

	[Fact]
	public void AnAxeKills()
	{
		Start("TRENER=1");
		Press("TAPTOPLAY");
		// The axe is copied from a floor's prefab to z -6.2, short of the -6 where Hop stops
		// riding, so it lies on the stretch the cube rides before any tap.
		GameObject axe = (GameObject)Object.Instantiate(Engine.Objects.First(o => o.GetComponent<FreeposFloor>()).GetComponent<FreeposFloor>().axe, new Vector3(0, 6.11f, -6.2f), Quaternion.identity);
		Press("wait 2");
		Assert.True(server.cube.position.y < -7);
		Assert.True(axe.GetComponent<Axe>().deadUpd);
	}

	[Fact]
	public void RidingPastTheEdgeKills()
	{
		Start("TRENER=1");
		Press("TAPTOPLAY");
		Press("wait 2");
		Assert.True(server.cube.position.y < -7);
	}

	[Fact]
	public void TutorialFadesAfterTheThirdTapAndThenShowsTheCounter()
	{
		Start();
		Press("HELP");
		// With no TRENER save, HELP opens the tutorial and hides the jump counter.
		Assert.True(server.trenerObj.activeSelf);
		Assert.False(server.counJumpText.gameObject.activeSelf);
		for (int i = 0; i < 3; i++) Hop(true);
		Assert.Equal(1, server.trener.color.a);
		Hop(true);
		// The tutorial text stays opaque for three hops and starts fading to 0.75 on the fourth.
		// Its small text fades in step.
		Assert.Equal(0.75f, server.trener.color.a);
		Assert.Equal(0.75f, Find<Text>("TutorSmall").color.a);
		Hop(true);
		Hop(true);
		Hop(false);
		Assert.True(server.counJumpText.gameObject.activeSelf);
		Press("wait 1");
		// The tutorial is saved as done only once the run has ended.
		Assert.Equal(1, PlayerPrefs.GetInt("TRENER"));
	}

	[Fact]
	public void HudWritesTheFrameRateAndCopiesColours()
	{
		Start();
		Assert.Equal("60 fps", Shown("FPS"));
		Find<UItextColor>("StartText").color = new Color(1, 0, 0, 1);
		Find<UIimageColor>("Logo").color = new Color(0, 1, 0, 1);
		// An empty line only lets a frame pass, in which the colour components copy their colour
		// onto the Text and Image.
		Press("");
		// The red set on the component replaced white, so green reads 0.
		Assert.Equal(0, Find<Text>("StartText").color.g);
		Assert.Equal(0, Find<Image>("Logo").color.r);
	}

	[Fact]
	public void CameraSwingsAroundToTheOtherSide()
	{
		Start();
		server.gameObject.SendMessage("CamRot");
		Press("wait 2");
		// After two seconds the camera has settled at 135 degrees on the other side, and the swing
		// flag is cleared.
		Assert.Equal(135, server.cameraPos.eulerAngles.y);
		Assert.True(server.cameraPos.position.x < -5);
		Assert.False(server.camRot);
	}

	[Fact]
	public void ScoreEntersTheStoredTableInOrderAndPushesTheLastOff()
	{
		// The board holds 20, 18, 16 down to 2, two apart across all rows.
		Start(Enumerable.Range(0, Scenes.LeaderRows).Select(i => "LEADERBOARD" + i + "=" + (20 - 2 * i)).ToArray());
		Server.counJump = 1;
		server.gameObject.SendMessage("SETINBOARD");
		// A score of 1 is below the last row's 2, so the table is left unchanged.
		Assert.Equal(2, PlayerPrefs.GetInt("LEADERBOARD9"));
		Server.counJump = 15;
		server.gameObject.SendMessage("SETINBOARD");
		int[] table = Enumerable.Range(0, Scenes.LeaderRows).Select(i => PlayerPrefs.GetInt("LEADERBOARD" + i)).ToArray();
		// 15 lands between 16 and 14. The rows below shift down one place and the old last score,
		// 2, falls off.
		Assert.Equal(new[] { 20, 18, 16, 15, 14, 12, 10, 8, 6, 4 }, table);
	}
}
