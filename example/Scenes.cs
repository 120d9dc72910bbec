/*
 * Builds each scene's objects and sets their component fields while Engine.Load holds its building
 * counter, so no Awake or OnEnable runs until every reference is in place. Every scene gets an
 * AdManager and a SoundManager. MainMenu adds the menu canvas, the bike and level pages and the
 * user-level popup, and InGameNew adds the bike, one level and its HUD. InGameNew also lists its
 * trigger objects in triggers, and Ride moves RBike.obj along x and sends OnTriggerEnter2D to
 * those it passes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's scenes, built in code as a scene file would have them: MainMenu, Loading and
/// InGameNew. Ride stands in for the physics that carries the bike through the level's triggers.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Used both as the Finish object's x and as the point Program rides to, so the ride ends
	/// exactly on the finish trigger.
	/// </summary>
	public const float finishX = 100;
	/// <summary>
	/// Shared by the build and Ride; only objects listed here ever receive a trigger message from
	/// Ride.
	/// </summary>
	static List<GameObject> triggers = new List<GameObject>();

	public static void Build(string scene)
	{
		// Cleared first so that Ride never reaches objects from the scene Load has just removed.
		triggers.Clear();
		Make("AdManager").AddComponent<AdManager>();
		Sounds();
		// Any other scene name gets only the ad and sound objects.
		if (scene == "MainMenu")
			MainMenu();
		else if (scene == "Loading")
			Make("Loading").AddComponent<LoadingCs>();
		else if (scene == "InGameNew")
			InGameNew();
	}

	static void MainMenu()
	{
		Make("BackNav").AddComponent<BackNavController>();
		Transform canvas = Make("Canvas").transform;
		Menupage menu = canvas.gameObject.AddComponent<Menupage>();
		// Pages made with active false start hidden; menu, menuset and TotalMenu start shown.
		menu.menu = Make("menu", canvas);
		menu.settings = Make("settings", canvas, false);
		menu.store = Make("store", canvas, false);
		menu.menuset = Make("menuset", canvas);
		menu.OutfitsPage = Make("OutfitsPage", canvas, false);
		menu.TotalMenu = Make("TotalMenu", canvas);
		menu.commonPanel = Make("commonPanel", canvas, false);
		menu.MoneyAvail = Label("Money", canvas);
		menu.bikeselection = BikeSelection(canvas);
		menu.ls = LevelSelection(canvas);

		soundbtn sound = Make("SoundButton", canvas).AddComponent<soundbtn>();
		sound.thisImage = sound.gameObject.AddComponent<Image>();
		sound.muteTex = new Sprite { name = "mute" };
		sound.unMuteTex = new Sprite { name = "unmute" };

		Menu_BikeMaster pages = Make("Pages", canvas).AddComponent<Menu_BikeMaster>();
		// Index order matters: AllMenuController_BikeMaster's Start opens startwithPage here. Its
		// default of 0 shows menu and hides ls and LevelEditor, while 1 would show level
		// selection.
		pages.pages = new[] { menu.menu, menu.ls, Make("LevelEditor", canvas, false) };
		menu.menuset.AddComponent<BS_Menu>();
		Make("AllMenu", canvas).AddComponent<AllMenuController_BikeMaster>().menu = pages;
		Make("WorldSelection", canvas).AddComponent<SelectWorld_BM>().ReffMenu = pages;
		UserLevels();
	}

	static GameObject BikeSelection(Transform canvas)
	{
		GameObject page = Make("bikeselection", canvas, false);
		CarSelection cars = page.AddComponent<CarSelection>();
		cars.AllCars = Enumerable.Range(1, 15).Select(i => Make("Bike" + i, page.transform)).ToArray();
		cars.AllSpecs = Enumerable.Range(1, 15).Select(i => Make("Specs" + i, page.transform)).ToArray();
		// Sixteen prices of index times 5000: index 0 is 0, index 2 is 10000 and index 15 is
		// 75000.
		cars.CarPrices = Enumerable.Range(0, 16).Select(i => i * 5000).ToArray();
		cars.PricePatch = Make("PricePatch", page.transform);
		cars.PriceText = Label("Price", page.transform);
		cars.MoneyAvail = Label("Money", page.transform);
		cars.BuyButton = Make("BuyButton", page.transform);
		cars.PlayButton = Make("PlayButton", page.transform);
		cars.Lock = Make("Lock", page.transform);
		cars.Fshare = Make("Fshare", page.transform);
		cars.particlebike = Make("particlebike", page.transform);
		cars.BikeBase = Make("BikeBase", page.transform);
		return page;
	}

	// Fifteen level buttons, three a page; each has its lock icon (child 0) and number (child 1).
	static GameObject LevelSelection(Transform canvas)
	{
		GameObject page = Make("ls", canvas, false);
		LevelSelection_BikeMaster levels = page.AddComponent<LevelSelection_BikeMaster>();
		levels.Levelsets = Enumerable.Range(1, 5).Select(i => Make("Levelset" + i, page.transform)).ToArray();
		// i / 3 picks the page: Level1 to Level3 go in Levelset1, and Level15 (i 14, 14 / 3 = 4)
		// goes in Levelset5.
		levels.Levels = Enumerable.Range(0, 15).Select(i => Make("Level" + (i + 1), levels.Levelsets[i / 3].transform)).ToArray();
		foreach (GameObject level in levels.Levels)
		{
			// The lock starts hidden and the number label starts shown.
			Make("lock", level.transform, false);
			Label("number", level.transform);
		}
		return page;
	}

	// The user-level popup of GUITextures, out of view until SyroVo.userlvlUp.
	static void UserLevels()
	{
		SyroVo panels = Make("SyroVo").AddComponent<SyroVo>();
		panels.userlvl = Make("UserLevels");
		// x 2 is SyroVo.Slide's out-of-view position, so the popup starts off screen.
		panels.userlvl.transform.position = new Vector3(2, 0);
		panels.menu = Make("OldMenu");
		panels.downloadlvl = Make("DownloadLevels");
		panels.createlvl = Make("CreateLevels");
		panels.downloadlvl.transform.position = panels.createlvl.transform.position = new Vector3(2, 0);
		Transform popup = panels.userlvl.transform;
		Gui("popupBgBottom", popup, 0, 100, 1280, 520);
		Gui("popupDown", popup, 0, 0, 1280, 100);
		Gui("popupTop", popup, 0, 620, 1280, 100);
		Gui("uselvlpopupclose", popup, 1180, 640, 80, 60);
		Gui("Download", popup, 200, 500, 300, 100);
		Gui("create", popup, 700, 500, 300, 100);
		Gui("prevDownTabs", popup, 20, 300, 80, 80);
		Gui("nextDownTabs", popup, 1180, 300, 80, 80);
		Transform[] groups = { Make("Group1", popup).transform, Make("Group2", popup).transform };
		groups[0].localPosition = new Vector3(.1282493f, 0);
		groups[1].localPosition = new Vector3(1.19058f, 0);
		for (int i = 0; i < 10; i++)
			Gui("downTab" + (i + 1), groups[i / 5], i % 5 * 200, 150, 180, 80);
		Make("UserlvlBtns", popup).AddComponent<UserlvlBtns>();

		// The template stays inactive with no parent; AddTile activates each copy and writes its
		// label into the number Text.
		GameObject tile = Make("Tile", null, false);
		Label("number", tile.transform);
		Make("Tiles", panels.downloadlvl.transform).AddComponent<SliderControlVertical>().tile = tile;
		Make("Downloaded", panels.downloadlvl.transform).AddComponent<SliderControlHorizontal>().tile = tile;
		Make("Created", panels.createlvl.transform).AddComponent<SlidercreatelvlControlHorizontal>().tile = tile;
	}

	static void InGameNew()
	{
		Camera camera = Make("Main Camera").AddComponent<Camera>();
		camera.gameObject.AddComponent<GUILayer>();
		camera.gameObject.AddComponent<camControlKran>();
		Make("Selection").AddComponent<checkController>();

		GameObject bike = Make("Bike");
		// RBike's Awake publishes it as RBike.obj, which Ride moves. The Collider2D added next is
		// what Ride sends, so Checktriggeraction and FinishSetup find RBike on it.
		bike.AddComponent<RBike>().controls = Make("Controls", bike.transform);
		bike.AddComponent<Collider2D>();
		bike.AddComponent<Rigidbody2D>();
		// The celebration sits under an inactive Prefabs object and becomes particleSystems[0],
		// the level-complete effect.
		Make("Effects").AddComponent<GameEffectsControler>().particleSystems = new[] { Make("Celebration", Make("Prefabs", null, false).transform) };

		GameObject level = Make("Level");
		StarsManager starsManager = level.AddComponent<StarsManager>();
		// Stars are placed at local x 25, 50 and 75 along the level.
		starsManager.Stars = new[] { 25f, 50f, 75f }.Select(x => Make("Star", level.transform, true, x).transform).ToArray();
		// The obstacle at x 30 holds the trigger and the moving parts. The first bike entry makes
		// Checktriggeraction broadcast Startnow to the obstacle and every object under it,
		// including Mover, Slider, PathMover and Turner.
		Transform obstacle = Make("Obstacle", level.transform, true, 30).transform;
		triggers.Add(Make("ObstacleTrigger", obstacle).AddComponent<Checktriggeraction>().gameObject);
		Moveinpath mover = Make("Mover", obstacle).AddComponent<Moveinpath>();
		mover.Ismove = true;
		mover.Pointmove = Make("MoverTarget", obstacle, true, 10);
		mover.Movepos = new Vector3[2];
		Make("Slider", obstacle).AddComponent<Simplemove>().Valuetomove = 5;
		iTweenPath ramp = obstacle.gameObject.AddComponent<iTweenPath>();
		ramp.pathName = "ramp";
		ramp.nodes.AddRange(new[] { new Vector3(0, 3), new Vector3(4, 3) });
		Make("PathMover", obstacle).AddComponent<Moveinpath>().Pathstring = "ramp";
		Rotatobjectto turner = Make("Turner", obstacle).AddComponent<Rotatobjectto>();
		turner.Anglevalue = 90;
		Make("Swing", level.transform).AddComponent<Ping>();
		Rotateobj wheel = Make("Wheel", level.transform).AddComponent<Rotateobj>();
		wheel.Isrotate = true;
		wheel.Timetofinish = 2;
		wheel.Value = 1;
		Make("Display", level.transform).AddComponent<bikerotation>();
		Make("Crate", level.transform).AddComponent<createcubes>().gameObject.AddComponent<Rigidbody>();
		Make("CameraZone", level.transform).AddComponent<came>();
		changeTexture textures = Make("Textures").AddComponent<changeTexture>();
		textures.changeAllTextures = new[] { Make("Ground", level.transform), Make("Hills", level.transform) };
		foreach (GameObject ground in textures.changeAllTextures)
			ground.AddComponent<Renderer>();
		// The finish at x 100 is the last trigger; FinishSetup calls
		// GameController.NotifyLevelComplete when RBike's collider reaches it.
		triggers.Add(Make("Finish", level.transform, true, finishX).AddComponent<FinishSetup>().gameObject);

		Transform hud = Make("Hud").transform;
		GameController game = hud.gameObject.AddComponent<GameController>();
		game.LevelObj = level;
		game.PlayerBike = bike.transform;
		game.StartPoin = Make("StartPoint").transform;
		game.ProgressSetup = Make("ProgressSetup", hud, false);
		game.ProgressBar = Picture("ProgressBar", hud);
		game.ProgressBar.rectTransform.sizeDelta = new Vector2(400, 20);
		game.ProgressPointer = Picture("ProgressPointer", hud);
		game.ProgressPointer.rectTransform.sizeDelta = new Vector2(20, 20);
		game.stars = new[] { Picture("Star1", hud), Picture("Star2", hud), Picture("Star3", hud) };
		// The order is read back by index: 0 is score, 1 is coins and 2 is total, as Program logs
		// them.
		game.summaryTxts = new[] { Label("YourScore", hud), Label("Coins", hud), Label("TotalScore", hud) };
		// These popups start inactive; Program checks LevelComplete's activeSelf after the ride.
		game.GameOver = Make("GameOver", hud, false);
		game.levelFailRef = Make("LevelFail", hud, false).AddComponent<Levelfail1>();
		game.lvlCompleteScriptRef = Make("LevelComplete", hud, false).AddComponent<LevelComplte_BikeMaster>();
		// LevelComplte_BikeMaster.Open shows stars[i] only while i is below StarCount, so a
		// StarCount of 2 hides Star3.
		game.lvlCompleteScriptRef.stars = new[] { "Star1", "Star2", "Star3" }.Select(star => Make(star, game.lvlCompleteScriptRef.transform, false)).ToArray();
		game.RateusReff = Make("RateUs", hud, false).AddComponent<RateUs_BM>();
		game.RateusReff.messageText = Label("Message", game.RateusReff.transform);
		game.multiPlayerFinishRef = Make("MultiPlayerFinish", hud, false).AddComponent<MultiPlayerFinish>();
		game.multiPlayerFinishRef.winPanel = Make("Win", game.multiPlayerFinishRef.transform);
		game.multiPlayerFinishRef.losePanel = Make("Lose", game.multiPlayerFinishRef.transform);
	}

	// One object for the manager and one for each of its sources.
	static void Sounds()
	{
		SoundManager sounds = Make("SoundManager").AddComponent<SoundManager>();
		sounds.bgMusic = Make("BgMusic", sounds.transform).AddComponent<AudioSource>();
		sounds.source1 = Make("Source1", sounds.transform).AddComponent<AudioSource>();
		sounds.source3 = Make("Source3", sounds.transform).AddComponent<AudioSource>();
		sounds.bikeSound = Make("BikeSound", sounds.transform).AddComponent<AudioSource>();
		// The clip is set before Play because Play marks the source as playing only when it has a
		// clip.
		sounds.bgMusic.clip = new AudioClip { name = "music" };
		sounds.bgMusic.Play();
		sounds.bikeSound.clip = new AudioClip { name = "engine" };
		sounds.bikeSound.Play();
		// Index 0 is win and index 1 is crash; PlaySource1Clip picks a clip by that index.
		sounds.source1Clips = new[] { new AudioClip { name = "win" }, new AudioClip { name = "crash" } };
		sounds.source3Clips = new[] { new AudioClip { name = "cheer" } };
	}

	/// <summary>
	/// Carries the bike along x to the given point, a unit a frame, and delivers OnTriggerEnter2D
	/// to each trigger it reaches on the way.
	/// </summary>
	public static void Ride(float toX)
	{
		// RBike.obj is set by the bike's Awake, so Ride needs InGameNew loaded and refreshed
		// first.
		Transform bike = RBike.obj.transform;
		// Steps one unit at a time, from one past the current x up to and including toX. From x 0
		// to 100 that is 100 steps and 100 frames; a bike already at or past toX does not move.
		for (float x = bike.position.x + 1; x <= toX; x++)
		{
			bike.position = new Vector3(x, 0);
			// Each step takes the triggers whose x lies in (x - 1, x], so a trigger fixed at 30 is
			// reached only at step 30. The bike's Collider2D is passed as the argument.
			foreach (GameObject trigger in triggers.Where(t => t && t.transform.position.x > x - 1 && t.transform.position.x <= x))
				trigger.SendMessage("OnTriggerEnter2D", bike.GetComponent<Collider2D>());
			// A frame follows each step, so Update, invokes and coroutines run between trigger
			// deliveries.
			Engine.Frame();
		}
	}

	static GameObject Make(string name, Transform parent = null, bool active = true, float x = 0)
	{
		GameObject go = new GameObject(name);
		// x is set as a local position after parenting, so it is relative to the parent.
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, 0);
		go.SetActive(active);
		return go;
	}

	static Text Label(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	static Image Picture(string name, Transform parent)
	{
		return Make(name, parent).AddComponent<Image>();
	}

	static void Gui(string name, Transform parent, float x, float y, float width, float height)
	{
		// The screen rect is the inset moved by Screen.width and Screen.height times the object's
		// world position. Tabs under the popup at x 2 therefore start two screen widths to the
		// right.
		Make(name, parent).AddComponent<GUITexture>().pixelInset = new Rect(x, y, width, height);
	}
}
