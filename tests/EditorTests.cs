/*
 * Tests the photo capture slots and the level editor's tutorial on the engine in stubs. Each test
 * builds the objects it needs by hand and wires their fields. It then steps the engine with
 * Engine.Frame or Engine.Run and checks which objects became active, enabled or shown. Tutorial()
 * builds the editor that both tutorial tests use. The hint test sets the static
 * Tutorialhelp.Helpcount by hand before each Nexthelp call, so any step can be reached without the
 * ones before it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EditorTests : Play
{
	[Fact]
	public void PhotosAreTakenIntoTwoSlotsAndShown()
	{
		GameObject photos = new GameObject("Photos");
		capture shots = photos.AddComponent<capture>();
		showphotos show = photos.AddComponent<showphotos>();
		show.Image = new[] { new GameObject("Photo").AddComponent<Image>() };
		Engine.Frame();
		shots.Resetcapture();
		// Three captures, each followed by a frame; the asserts below expect only two slots to be
		// kept, with slots 0 and 1 filled and slot 2 still null.
		for (int i = 0; i < 3; i++)
		{
			shots.CapaturePic();
			Engine.Frame();
		}
		Assert.NotNull(capture.Photosarray[0]);
		Assert.NotNull(capture.Photosarray[1]);
		Assert.Null(capture.Photosarray[2]);
		// ShowImage is expected to put a 732 by 720 picture on the first Image and to empty slot
		// 0; the second call, made with slot 0 already empty, still shows a 732-wide picture.
		show.ShowImage();
		Assert.Equal(732, show.Image[0].overrideSprite.texture.width);
		Assert.Equal(720, show.Image[0].overrideSprite.texture.height);
		Assert.Null(capture.Photosarray[0]);
		show.ShowImage();
		Assert.Equal(732, show.Image[0].overrideSprite.texture.width);
	}

	/// <summary>
	/// A named object holding a Button, put under parent if one is given; with null, SetParent
	/// leaves it at the root, and the stub's SetParent keeps its world position.
	/// </summary>
	static GameObject Button(string name, Transform parent = null)
	{
		GameObject button = new GameObject(name);
		button.transform.SetParent(parent);
		button.AddComponent<Button>();
		return button;
	}

	// The editor's tutorial, set up inactive and then shown, as a scene would.
	static Tutorialhelp Tutorial()
	{
		GameObject editor = new GameObject("Editor");
		editor.SetActive(false);
		Tutorialhelp help = editor.AddComponent<Tutorialhelp>();
		help.Inventorybtn = Button("Inventory");
		help.Snapbtn = Button("Snap");
		help.Themebtn = Button("Theme");
		help.Endpointbtn = Button("Endpoint");
		help.Startpointbtn = Button("Startpoint");
		help.Testlevelbtn = Button("Testlevel");
		help.Objlistpar = new GameObject("Objects");
		// Two object-list buttons: the tutorial is expected to leave the first, InventoryObj,
		// enabled and the second, Theme1, disabled.
		Button("InventoryObj", help.Objlistpar.transform);
		Button("Theme1", help.Objlistpar.transform);
		help.Inventorylist = new GameObject("List");
		help.Inventorylist.AddComponent<ScrollRect>();
		help.HelpHolder = new GameObject("HelpHolder");
		help.Arrow = new GameObject("Arrow");
		help.okBtn = new GameObject("Ok");
		// Starts hidden; the hint test expects step 8 to show it.
		help.okBtn.SetActive(false);
		help.Help_images = new GameObject("HelpImages");
		help.Help_images.AddComponent<Image>();
		// Seven sprites named hint1 to hint7, so a test can tell which hint the Image shows by its
		// sprite's name.
		help.Help_images.AddComponent<TutSprite>().tutImages = Enumerable.Range(1, 7).Select(i => new Sprite { name = "hint" + i }).ToArray();
		// Every field is assigned before the editor is switched on, so SetActive(true), which
		// calls Engine.Refresh, is the first time the engine sees the editor active with its
		// tutorial fully wired.
		editor.SetActive(true);
		return help;
	}

	[Fact]
	public void TutorialStartsOnTimersAndGoesToTheEditorPage()
	{
		Tutorialhelp help = Tutorial();
		// Nothing shows at first; 1.1 seconds in, the first hint is up with its arrow, and only
		// the first object-list button is usable.
		Assert.False(help.HelpHolder.activeSelf);
		Engine.Run(1.1f);
		Assert.True(help.HelpHolder.activeSelf);
		Assert.Equal("hint1", help.Help_images.GetComponent<Image>().sprite.name);
		Assert.True(help.Arrow.activeSelf);
		Assert.False(help.Inventorybtn.GetComponent<Button>().enabled);
		Assert.True(help.Objlistpar.transform.GetChild(0).GetComponent<Button>().enabled);
		Assert.False(help.Objlistpar.transform.GetChild(1).GetComponent<Button>().enabled);
		Assert.True(help.Inventorylist.GetComponent<ScrollRect>().enabled);
		// One more second turns off scrolling on the inventory list.
		Engine.Run(1);
		Assert.False(help.Inventorylist.GetComponent<ScrollRect>().enabled);
		// Called directly, these three leave the end point usable and turn off the start point and
		// the first object button.
		help.HideRTController();
		help.DisbleStartPoint();
		help.Disableobjbutton();
		Assert.True(help.Endpointbtn.GetComponent<Button>().enabled);
		Assert.False(help.Startpointbtn.GetComponent<Button>().enabled);
		Assert.False(help.Objlistpar.transform.GetChild(0).GetComponent<Button>().enabled);

		// gotoEditor should end in the MainMenu scene with LevelEditor shown and the menu panel
		// hidden; the stub's Find returns only active objects, so an inactive LevelEditor would
		// come back null here.
		help.gotoEditor();
		Engine.Run(.1f);
		Assert.Equal("MainMenu", Engine.scene);
		Assert.True(GameObject.Find("LevelEditor").activeSelf);
		Assert.False(Engine.Find<Menupage>().menu.activeSelf);
	}

	[Fact]
	public void TutorialHintStepsShowTheirImagesWhereEachStepSays()
	{
		Tutorialhelp help = Tutorial();
		Engine.Run(1.1f);
		Tutorialhelp.Helpcount = 2;
		help.Nexthelp();
		// Nexthelp hides the holder at once; after 0.6 seconds, step 2 shows hint2 at (-401, 119)
		// with no arrow.
		Assert.False(help.HelpHolder.activeSelf);
		Engine.Run(.6f);
		Assert.Equal("hint2", help.Help_images.GetComponent<Image>().sprite.name);
		Assert.Equal(new Vector3(-401, 119), help.Help_images.transform.localPosition);
		Assert.False(help.Arrow.activeSelf);
		// Steps 3 to 6 show hint2 to hint5: step 3 keeps hint2, and each later step moves one hint
		// on.
		foreach ((int step, string hint) in new[] { (3, "hint2"), (4, "hint3"), (5, "hint4"), (6, "hint5") })
		{
			Tutorialhelp.Helpcount = step;
			help.Nexthelp();
			Engine.Run(.6f);
			Assert.Equal(hint, help.Help_images.GetComponent<Image>().sprite.name);
		}
		// Step 7 only hides the holder; step 8 shows the Ok button at once and hint7 after the
		// wait, so hint6 is never checked.
		Tutorialhelp.Helpcount = 7;
		help.Nexthelp();
		Assert.False(help.HelpHolder.activeSelf);
		Tutorialhelp.Helpcount = 8;
		help.Nexthelp();
		Assert.True(help.okBtn.activeSelf);
		Engine.Run(.6f);
		Assert.Equal("hint7", help.Help_images.GetComponent<Image>().sprite.name);
	}
}
