/*
 * Tests the main menu scene: bike choice and buying, the level pages, panel switching, the world
 * page's back key, muting and the user-level popup. Unlike the editor tests, these build nothing.
 * They reach objects already present through Engine.Find and static fields such as
 * CarSelection.instance, SelectWorld_BM.obj and SoundManager.obj. Saved state goes through
 * PlayerPrefs, which the stub keeps in memory. Input goes through Engine.Press and through
 * Engine.Click at pixel positions on the stub's 1280 by 720 screen.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void BikeSelectionSwapsBikesAndBuysOnlyWhatTheWalletCovers()
	{
		Engine.Find<Menupage>().play();
		Engine.Run(1.5f);
		CarSelection cars = CarSelection.instance;
		// Two steps forward leave CurIndex at 2 with AllCars[1] shown, so the index counts from 1
		// while the array counts from 0.
		cars.UpdateIndex(true);
		cars.UpdateIndex(true);
		Engine.Run(1.5f);
		Assert.Equal(2, cars.CurIndex);
		Assert.True(cars.AllCars[1].activeSelf);
		Assert.False(cars.AllCars[0].activeSelf);
		Assert.True(cars.Lock.activeSelf);
		Assert.True(cars.BuyButton.activeSelf);
		Assert.Equal("10000", cars.PriceText.text);

		// With no coins set, neither buying nor the video call unlocks bike 2; the unset key reads
		// as GetString's empty default.
		cars.BuyCar();
		cars.WatchVideoForCoins();
		Assert.Equal("", PlayerPrefs.GetString("CarUnlocked2"));
		// 12000 covers the 10000 price: the bike is unlocked with the string "true", and 12000 -
		// 10000 = 2000 is left.
		PlayerPrefs.SetInt("TotalMoney", 12000);
		cars.BuyCar();
		Assert.Equal("true", PlayerPrefs.GetString("CarUnlocked2"));
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalMoney"));
		Assert.False(cars.Lock.activeSelf);
		// GotoLevel saves the current index as SelectedCar; UnlockALLCars is checked only through
		// its CarUnlocked15 key.
		cars.GotoLevel();
		Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
		cars.UnlockALLCars();
		Assert.Equal("true", PlayerPrefs.GetString("CarUnlocked15"));
	}

	[Fact]
	public void LevelSelectionPagesLocksAndLoadsOnlyUnlockedLevels()
	{
		// With LevelsUnlocked at 4, buttons 0 to 3 hide their lock (child 0) and button 4, the
		// fifth level, shows one; child 1 holds the number, so button 14 reads 15.
		PlayerPrefs.SetInt("LevelsUnlocked", 4);
		Engine.Find<Menupage>().GotoLevels(true);
		Engine.Frame();
		LevelSelection_BikeMaster levels = Engine.Find<LevelSelection_BikeMaster>();
		Assert.True(levels.Levelsets[1].activeSelf);
		Assert.False(levels.Levelsets[0].activeSelf);
		Assert.Equal("15", levels.Levels[14].transform.GetChild(1).GetComponent<Text>().text);
		Assert.False(levels.Levels[3].transform.GetChild(0).gameObject.activeSelf);
		Assert.True(levels.Levels[4].transform.GetChild(0).gameObject.activeSelf);
		// Next moves to set 2; after 0.8 seconds, two presses back end with set 1 shown.
		levels.nextBtn();
		Assert.True(levels.Levelsets[2].activeSelf);
		Engine.Run(.8f);
		levels.prevBtn();
		levels.prevBtn();
		Assert.True(levels.Levelsets[1].activeSelf);

		// Level 9 is past the 4 unlocked, so the scene stays MainMenu. Level 4 reaches Loading on
		// the next frame and InGameNew on the one after, since the stub's LoadScene acts at the
		// end of a frame.
		levels.SelectLevel(9);
		Engine.Run(.1f);
		Assert.Equal("MainMenu", Engine.scene);
		levels.SelectLevel(4);
		Engine.Frame();
		Assert.Equal("Loading", Engine.scene);
		Engine.Frame();
		Assert.Equal("InGameNew", Engine.scene);
		Assert.Equal(4, LevelSelection_BikeMaster.SelectedLevel);
	}

	[Fact]
	public void MainMenuSetsDefaultsShowsCoinsAndSwitchesPanels()
	{
		Menupage menu = Engine.Find<Menupage>();
		// By now Menupage is expected to have saved SelectedHelmet as 1, and after a frame to show
		// TotalMoney in MoneyAvail.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedHelmet"));
		PlayerPrefs.SetInt("TotalMoney", 700);
		Engine.Frame();
		Assert.Equal("700", menu.MoneyAvail.text);
		menu.opensettings();
		Assert.True(menu.settings.activeSelf);
		menu.settingsclose();
		menu.openstore();
		Assert.True(menu.store.activeSelf);
		Assert.False(menu.menu.activeSelf);
		menu.storeclose();
		Assert.True(menu.menu.activeSelf);
		Assert.False(menu.store.activeSelf);
		menu.play();
		Engine.Frame();
		Assert.False(menu.menu.activeSelf);
		menu.ShowOutfitsMenu(true);
		Assert.True(menu.OutfitsPage.activeSelf);
		Assert.False(menu.bikeselection.activeSelf);
		menu.ShowOutfitsMenu(false);
		menu.bikeselectplay();
		Assert.True(menu.ls.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
		menu.backtobikeselection();
		Assert.True(menu.bikeselection.activeSelf);
		menu.backtomenu();
		Assert.True(menu.menu.activeSelf);
		Assert.False(menu.bikeselection.activeSelf);
		// GotoLevels(false) hides the level panel and shows the outfits page instead.
		menu.GotoLevels(false);
		Assert.False(menu.ls.activeSelf);
		Assert.True(menu.OutfitsPage.activeSelf);
		// These three have no assertions, so the test only needs them to run without throwing.
		menu.showlb();
		menu.showach();
		menu.moregames();
	}

	[Fact]
	public void WorldPageOpensRecordsItselfAndClosesOnceOnTheBackKey()
	{
		SelectWorld_BM world = SelectWorld_BM.obj;
		Assert.False(world.gameObject.activeSelf);
		// Opened twice, the page must still hold a single back handler; the private static event
		// backfunctionEvent is read by reflection and its invocation list counted.
		world.Open();
		world.Open();
		FieldInfo handlers = typeof(BackNavController).GetField("backfunctionEvent", BindingFlags.NonPublic | BindingFlags.Static);
		Assert.Single(((Delegate)handlers.GetValue(null)).GetInvocationList());
		Assert.Equal("_WorldSelection", BackNavController.pageNavigationStr);
		// Escape closes the page and shows BS_Menu and the menu panel. It also empties the page
		// string and the event, which reads null once no handler is left.
		Engine.Press(KeyCode.Escape);
		Assert.False(world.gameObject.activeSelf);
		Assert.True(BS_Menu.Obj.gameObject.activeSelf);
		Assert.True(Engine.Find<Menupage>().menu.activeSelf);
		Assert.Equal("", BackNavController.pageNavigationStr);
		Assert.Null(handlers.GetValue(null));

		// After ReffMenu.Open(1), Escape is expected to leave page 1 open.
		world.ReffMenu.Open(1);
		Engine.Press(KeyCode.Escape);
		Assert.True(world.ReffMenu.pages[1].activeSelf);
		world.Open();
		// ChooseWorld stores the choice in the static selectedWorld and closes the page.
		world.ChooseWorld(2);
		Assert.Equal(2, SelectWorld_BM.selectedWorld);
		Assert.False(world.gameObject.activeSelf);
	}

	[Fact]
	public void SoundButtonMutesAndUnmutesEverySource()
	{
		soundbtn button = Engine.Find<soundbtn>();
		SoundManager sounds = SoundManager.obj;
		// Each click toggles mute on all four sources together and swaps the override sprite
		// between the ones named mute and unmute.
		button.OnClick();
		Assert.True(sounds.bgMusic.mute && sounds.source1.mute && sounds.source3.mute && sounds.bikeSound.mute);
		Assert.Equal("mute", button.thisImage.overrideSprite.name);
		button.OnClick();
		Assert.False(sounds.bgMusic.mute || sounds.source1.mute || sounds.source3.mute || sounds.bikeSound.mute);
		Assert.Equal("unmute", button.thisImage.overrideSprite.name);
	}

	[Fact]
	public void UserLevelPopupFillsTabsAfterATwoSecondLockoutAndOpensPages()
	{
		// One downloaded level named Ramp, read later from the first tile of the horizontal
		// download slider.
		PlayerPrefs.SetInt("DownloadedLevels", 1);
		PlayerPrefs.SetString("DownloadedLevel1", "Ramp");
		Transform tiles = SliderControlVertical.mee.transform;
		// userlvlUp opens the popup; 0.6 seconds later, a click at (400, 180) fills the vertical
		// slider with 100 tiles numbered 101 to 200.
		SyroVo.userlvlUp();
		Engine.Run(.6f);
		Engine.Click(new Vector2(400, 180));
		Assert.Equal(100, tiles.childCount);
		Assert.Equal("101", tiles.GetChild(0).GetComponentInChildren<Text>().text);
		Assert.Equal("200", tiles.GetChild(99).GetComponentInChildren<Text>().text);
		// A tab click straight after is ignored and the tiles still start at 101; once 2 seconds
		// have passed, the same click shows the next hundred, from 201.
		Engine.Click(new Vector2(600, 180));
		Assert.Equal("101", tiles.GetChild(0).GetComponentInChildren<Text>().text);
		Engine.Run(2);
		Engine.Click(new Vector2(600, 180));
		Assert.Equal("201", tiles.GetChild(0).GetComponentInChildren<Text>().text);

		// downTab6 starts transparent. The click near the right edge moves Group2 to x 0.1282493,
		// checked to 4 decimal places, and fades the tab in. The click near the left edge brings
		// Group1 to the same x and fades the tab out.
		GUITexture tab6 = GameObject.Find("downTab6").GetComponent<GUITexture>();
		Assert.Equal(0, tab6.color.a);
		Engine.Click(new Vector2(1200, 320));
		Engine.Run(1);
		Assert.Equal(.1282493f, GameObject.Find("Group2").transform.localPosition.x, 4);
		Assert.Equal(1, tab6.color.a);
		Engine.Click(new Vector2(50, 320));
		Engine.Run(1);
		Assert.Equal(.1282493f, GameObject.Find("Group1").transform.localPosition.x, 4);
		Assert.Equal(0, tab6.color.a);
		// The click at (300, 550) closes the popup and opens the download list, with
		// DownloadLevels at x 0 and UserLevels at x 2.
		Engine.Click(new Vector2(300, 550));
		Engine.Run(.6f);
		Assert.False(SyroVo.InUserlvlActive);
		Assert.Equal(2, GameObject.Find("UserLevels").transform.position.x);
		Assert.Equal(0, GameObject.Find("DownloadLevels").transform.position.x);
		Assert.Equal("Ramp", SliderControlHorizontal.mee.transform.GetChild(0).GetComponentInChildren<Text>().text);

		// The same flow for created levels: the click at (800, 550) brings CreateLevels to x 0
		// with Jump on its first tile, and the click at (1200, 660) closes the popup with
		// UserLevels back at x 2.
		PlayerPrefs.SetInt("CreatedLevels", 1);
		PlayerPrefs.SetString("CreatedLevel1", "Jump");
		SyroVo.userlvlUp();
		Engine.Run(.6f);
		Engine.Click(new Vector2(800, 550));
		Engine.Run(.6f);
		Assert.Equal(0, GameObject.Find("CreateLevels").transform.position.x);
		Assert.Equal("Jump", SlidercreatelvlControlHorizontal.mee.transform.GetChild(0).GetComponentInChildren<Text>().text);
		SyroVo.userlvlUp();
		Engine.Run(.6f);
		Engine.Click(new Vector2(1200, 660));
		Engine.Run(.6f);
		Assert.False(SyroVo.InUserlvlActive);
		Assert.Equal(2, GameObject.Find("UserLevels").transform.position.x);
	}
}
