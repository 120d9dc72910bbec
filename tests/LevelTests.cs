/*
 * Runs whole levels end to end and checks what finishing, failing, world choice and in-level
 * scripts leave behind in PlayerPrefs, static game state and the scene. Most tests seed
 * PlayerPrefs or static flags first, start a level with PlayLevel, then move the bike with
 * Scenes.Ride and advance time with Engine.Run before asserting. Finish chains those steps for the
 * tests that need a completed level. Flags such as DailyChallangePage_BM.isDailyChalLevelPlaying,
 * SelectWorld_BM.selectedWorld and Menu_BikeMaster.IsMultiPlayer are static, so each test sets the
 * one it depends on before the level starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Starts the level, rides to Scenes.finishX and runs three more seconds so the completion
	/// screen and payouts can settle before the caller asserts.
	/// </summary>
	static GameController Finish(int level)
	{
		GameController game = PlayLevel(level);
		Scenes.Ride(Scenes.finishX);
		Engine.Run(3);
		return game;
	}

	[Fact]
	public void FinishingALevelSavesItsScoreUnlocksTheNextAndCelebrates()
	{
		PlayerPrefs.SetInt("TotalMoney", 100);
		PlayerPrefs.SetInt("TotalScore", 50);
		GameController game = Finish(1);
		// The seeded 50 plus the level's score of 400 gives 450.
		Assert.Equal(450, PlayerPrefs.GetInt("TotalScore"));
		// The wallet gains both the score of 400 and the 2000 reward for a newly unlocked level on
		// top of the seeded 100.
		Assert.Equal(100 + 400 + 2000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal("2000", GameController.WonedReward);
		Assert.Equal("400", game.summaryTxts[0].text);
		// The middle summary value is only checked against a range, 50 to 499.
		Assert.InRange(int.Parse(game.summaryTxts[1].text), 50, 499);
		Assert.Equal("450", game.summaryTxts[2].text);
		Assert.True(game.lvlCompleteScriptRef.gameObject.activeSelf);
		Assert.True(game.lvlCompleteScriptRef.stars.All(s => s.activeSelf));
		Assert.False(game.GameOver.activeSelf);
		// A drag of 100 on the bike's Rigidbody2D is expected once the level is finished.
		Assert.Equal(100, RBike.obj.GetComponent<Rigidbody2D>().drag);
		// The last of the three placements: the finish less (xOffsets[2] - 2.5, 0.1, 2).
		Assert.Equal(102.5f, GameObject.Find("Celebration(Clone)").transform.position.x, 3);
	}

	/// <summary>
	/// Row one replays an older level, so nothing unlocks and the wallet gets only the score of
	/// 400. Row two is a daily challenge, so the reward becomes "1000" and the unlock count stays
	/// at 1. Row three finishes level 15 with 15 unlocked: nothing unlocks, 3800 is paid and
	/// GameOver shows.
	/// </summary>
	[Theory]
	[InlineData(3, false, 1, 3, 400, "0")]
	[InlineData(1, true, 1, 1, 400, "1000")]
	[InlineData(15, false, 15, 15, 3800, "0")]
	public void OnlyTheHighestUnlockedLevelOutsideADailyChallengeUnlocksAndPays(int unlocked, bool daily, int level, int unlockedAfter, int wallet, string reward)
	{
		PlayerPrefs.SetInt("LevelsUnlocked", unlocked);
		DailyChallangePage_BM.isDailyChalLevelPlaying = daily;
		GameController game = Finish(level);
		Assert.Equal(unlockedAfter, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(wallet, PlayerPrefs.GetInt("TotalMoney"));
		Assert.Equal(reward, GameController.WonedReward);
		Assert.Equal(level == 15, game.GameOver.activeSelf);
	}

	[Fact]
	public void WorldTwoKeepsItsOwnProgressAndLeavesWorldOnesAlone()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 5);
		// World 2 is expected to keep its unlock count under its own key, Levels_Wb_Unlocked.
		SelectWorld_BM.selectedWorld = 2;
		Finish(1);
		Assert.Equal(2, PlayerPrefs.GetInt("Levels_Wb_Unlocked"));
		Assert.Equal(5, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void FailingHidesControlsOpensThePopupAndLowersScoreAndStars()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		GameController game = PlayLevel(2);
		GameController.NotifyLevelFail();
		Assert.False(RBike.obj.controls.activeSelf);
		Assert.True(game.levelFailRef.gameObject.activeSelf);
		Assert.False(SoundManager.obj.bgMusic.isPlaying);
		Assert.False(SoundManager.obj.bikeSound.isPlaying);
		Assert.Equal("crash", SoundManager.obj.source1.clip.name);
		// A single fail takes level 2's score from 800 to 700.
		Assert.Equal(700, GameController.levelscores[2]);
		Assert.Equal(2, LevelComplte_BikeMaster.StarCount);
		Assert.Equal(1, GameController.totalFails);
	}

	[Fact]
	public void FailPenaltiesStopAtHalfTheFixedScoreAndOneStarAndLowerThePay()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		GameController game = PlayLevel(2);
		// Five fails would cut 500 at 100 each, but the score is expected to stop at half of 800
		// and the star count at 1.
		for (int i = 0; i < 5; i++)
			GameController.NotifyLevelFail();
		Assert.Equal(400, GameController.levelscores[2]);
		Assert.Equal(1, LevelComplte_BikeMaster.StarCount);
		Scenes.Ride(Scenes.finishX);
		Engine.Run(2);
		// After the penalties, finishing saves the lowered score of 400 rather than the full one.
		Assert.Equal(400, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(new[] { true, false, false }, game.lvlCompleteScriptRef.stars.Select(s => s.activeSelf));
	}

	[Fact]
	public void ProgressBarPlacesTheStarsAndFollowsTheBike()
	{
		GameController game = PlayLevel(1);
		Engine.Run(1);
		Assert.True(game.ProgressSetup.activeSelf);
		Assert.Equal(new[] { 100f, 200f, 300f }, game.stars.Select(s => s.rectTransform.anchoredPosition.x));
		Scenes.Ride(50);
		// Riding to x 50 is expected to fill half of the bar.
		Assert.Equal(0.5f, game.ProgressBar.fillAmount, 3);
		Assert.Equal(190f, game.ProgressPointer.rectTransform.anchoredPosition.x, 3);
	}

	[Fact]
	public void MultiplayerFinishIsAWinAndAFailIsALoss()
	{
		Menu_BikeMaster.IsMultiPlayer = true;
		GameController game = Finish(1);
		// A fail that comes after the multiplayer finish must not replace the win panel.
		game.LevelFailed();
		Assert.True(game.multiPlayerFinishRef.winPanel.activeSelf);
		Assert.False(game.multiPlayerFinishRef.losePanel.activeSelf);
		// A multiplayer finish adds nothing to TotalScore.
		Assert.Equal(0, PlayerPrefs.GetInt("TotalScore"));

		// The level is left through the main menu and played again, so the second half starts from
		// a fresh run.
		Engine.Open("MainMenu");
		Engine.Run(0.1f);
		game = PlayLevel(1);
		game.LevelFailed();
		Assert.True(game.multiPlayerFinishRef.losePanel.activeSelf);
		Assert.False(game.multiPlayerFinishRef.winPanel.activeSelf);
	}

	[Fact]
	public void InLevelButtonsRateAndGoHomeThroughLoading()
	{
		GameController game = PlayLevel(1);
		game.OpenRateUsPopup();
		Assert.Equal("Rate to support", game.RateusReff.messageText.text);
		Assert.True(game.RateusReff.gameObject.activeSelf);
		game.MoreGamesShow();
		game.GoHome();
		// GoHome passes through the Loading scene for one frame before MainMenu loads.
		Engine.Frame();
		Assert.Equal("Loading", Engine.scene);
		Engine.Frame();
		Assert.Equal("MainMenu", Engine.scene);
	}

	[Fact]
	public void TheTriggerStartsItsObstaclesAndIsArmedAgainAfterTheMove()
	{
		PlayLevel(1);
		Transform slider = GameObject.Find("Slider").transform;
		Scenes.Ride(31);
		// The 3.2 seconds give every obstacle started by the trigger time to finish its move.
		Engine.Run(3.2f);
		Assert.Equal(5, slider.localPosition.x, 3);
		Assert.Equal(40, GameObject.Find("Mover").transform.position.x, 3);
		Assert.Equal(90, GameObject.Find("Turner").transform.localEulerAngles.z, 3);
		Assert.Equal(new Vector3(4, 3), GameObject.Find("PathMover").transform.localPosition);

		// Armed again once, as Movepos allows; after that the trigger stays spent.
		foreach (float expected in new[] { 5f, 0f })
		{
			// The slider is put back at zero so that the next trigger can be seen moving it.
			slider.localPosition = Vector3.zero;
			GameObject.Find("ObstacleTrigger").SendMessage("OnTriggerEnter2D", RBike.obj.GetComponent<Collider2D>());
			Engine.Run(3.2f);
			Assert.Equal(expected, slider.localPosition.x, 3);
		}
	}

	[Fact]
	public void SwingsWheelsAndCratesRunByThemselves()
	{
		PlayLevel(1);
		Transform swing = GameObject.Find("Swing").transform, wheel = GameObject.Find("Wheel").transform;
		Transform display = GameObject.Find("Display").transform, crate = GameObject.Find("Crate").transform;
		// A Rotateobj built in the test turns by 30 over a Timetofinish of 1, then swings back to
		// the other side.
		Transform flag = new GameObject("Flag").AddComponent<Rotateobj>().transform;
		flag.GetComponent<Rotateobj>().Value = 30;
		flag.GetComponent<Rotateobj>().Timetofinish = 1;
		// The crate is pushed away and given a velocity, and one second later it is expected back
		// at the origin and at rest.
		crate.position = new Vector3(7, 7);
		crate.GetComponent<Rigidbody>().velocity = Vector3.one;
		float turned = display.localEulerAngles.y;
		Engine.Run(1);
		Assert.True(swing.localPosition.y > .9f);
		Assert.InRange(wheel.localEulerAngles.z, 150, 210);
		Assert.Equal(turned + 25, display.localEulerAngles.y, 3);
		Assert.Equal(Vector3.zero, crate.position);
		Assert.Equal(Vector3.zero, crate.GetComponent<Rigidbody>().velocity);
		Assert.InRange(flag.localEulerAngles.z, 20, 30);
		Engine.Run(1);
		Assert.True(swing.localPosition.y < .2f);
		Engine.Run(.3f);
		// After 2.3 seconds the flag is on the negative side; the -30.01 bound leaves room for
		// rounding.
		Assert.InRange(flag.localEulerAngles.z, -30.01f, -20);
	}

	[Fact]
	public void TheChosenWorldsTexturesAreLoaded()
	{
		// The world is chosen before the level starts, so the level's ground takes that world's
		// texture.
		SelectWorld_BM.obj.ChooseWorld(3);
		PlayLevel(1);
		Texture2D texture = GameObject.Find("Ground").GetComponent<Renderer>().material.mainTexture;
		Assert.Equal("WorldTexture_3", texture.name);
	}

	[Fact]
	public void SmallScriptsLogClearAndCache()
	{
		checkController.gameObjectSelected = new GameObject("picked");
		PlayLevel(1);
		Assert.Null(checkController.gameObjectSelected);
		// Reflection reads the private field gl to check that it holds the main camera's GUILayer.
		object layer = typeof(camControlKran).GetField("gl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Engine.Find<camControlKran>());
		Assert.Same(Camera.main.GetComponent<GUILayer>(), layer);
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		GameObject.Find("CameraZone").SendMessage("OnTriggerEnter", new GameObject("ball").AddComponent<Collider>());
		// The console is restored before asserting, so a failed assertion cannot leave Console.Out
		// redirected.
		Console.SetOut(console);
		Assert.Equal("arj", log.ToString().Trim());
	}
}
