/*
 * Drives the main menu by switching panels on and off: menu, store, settings, bike selection,
 * outfits and level selection. A PlayerPrefs flag seeds the default outfit keys once. The static
 * fromLevelComplete, when it is set before this scene starts, opens bike selection instead and is
 * then cleared. Three flags remember which page opened the store, so storeclose can return there.
 * The money text is refreshed from PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menupage : MonoBehaviour {

	public GameObject menu;
	public GameObject settings;
	public GameObject store;
	public GameObject ls;
	public GameObject bikeselection;
	public GameObject menuset;
	public GameObject bgcanvas;
	public GameObject bikeset3d;

	public GameObject OutfitsPage;
	public GameObject TotalMenu;
	public GameObject commonPanel;


	public static Menupage instance;

	public static bool fromLevelComplete;

	public UnityEngine.UI.Text  MoneyAvail;
	// Use this for initialization
	void Start () {
		// Keeps the screen from dimming while the menu is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// This runs only until PlayerPrefs holds SetDefaultValues, which is written last, and it
		// marks item 1 of each outfit part as owned and selected.
		if(!PlayerPrefs.HasKey ("SetDefaultValues"))
		{		
			PlayerPrefs.SetInt("Helmet1",1);
			PlayerPrefs.SetInt("Shirt1",1);
			PlayerPrefs.SetInt("Pant1",1);
			PlayerPrefs.SetInt ("SelectedHelmet",1);
			PlayerPrefs.SetInt ("SelectedPant",1);
			PlayerPrefs.SetInt ("SelectedShirt",1);
			PlayerPrefs.SetInt("SetDefaultValues",1);
		}


		if(fromLevelComplete)
		{
			bikeselection.SetActive (true);
			print (" bike working");
			menu.SetActive (false);
			menuset.SetActive (false);
			// The flag is cleared so a later visit to the menu opens normally.
			fromLevelComplete = false;
		}
		else
		{
		menu.SetActive (true);

		commonPanel.SetActive(false);
		}

		if (AdManager.instance)
			AdManager.instance.RunActions(AdManager.PageType.Menu,PlayerPrefs.GetInt("SelectedLevel"),0);

	}
	void Update()
	{
		// The text is polled every frame, so spending done through CarSelection shows without any
		// call here.
		MoneyAvail.text = PlayerPrefs.GetInt("TotalMoney").ToString();
	}

	public void ShowOutfitsMenu(bool show)
	{
		if(show)
		{
			bikeselection.SetActive(false);
			TotalMenu.SetActive(false);
			OutfitsPage.SetActive(true);
		}
		else
		{
			TotalMenu.SetActive(true);
			
			bikeselection.SetActive(true);
			OutfitsPage.SetActive(false);
		}
	}
	/// <summary>
	/// Passing false returns from level selection to the outfits page and shows the common panel
	/// again.
	/// </summary>
	public void GotoLevels(bool Go)
	{
		if (Go)
		{
			TotalMenu.SetActive(true);
			ls.SetActive (true);
			OutfitsPage.SetActive(false);
			commonPanel.SetActive(false);
		}
		else
		{
			ls.SetActive (false);
			TotalMenu.SetActive(false);
			OutfitsPage.SetActive(true);
			commonPanel.SetActive(true);
		}
	}
	public void opensettings()
	{
		settings.SetActive (true);
		print ("sett working");
	}

	public void moregames()
	{
		AdManager.instance.ShowMoreGames ();
		
	}

	public void purchaseProduct(int i)
	{

	}

	public void play()
	{
		bikeselection.SetActive (true);
		print (" bike working");
		menu.SetActive (false);
		menuset.SetActive (false);
		commonPanel.SetActive (true);
	}

	bool fromMenu;
	bool fromBikeSel;
	bool fromCharSel;

	public void openstore()
	{
		print ("store working");
		// The pages are checked in order, so bike selection wins if both pages are active, and
		// only one flag is set per opening.
		if(bikeselection.activeInHierarchy)
		{
			fromBikeSel = true;
		}
		else if(OutfitsPage.activeInHierarchy)
		{
			fromCharSel = true;
		}
		else
		{
			fromMenu = true;
		}
		TotalMenu.SetActive(true);
		OutfitsPage.SetActive(false);
		bikeselection.SetActive (false);
		menu.SetActive (false);
		store.SetActive (true);
	}

	public void settingsclose()
	{
		menu.SetActive (true);
		commonPanel.SetActive (false);
		settings.SetActive (false);
		print ("setting close");
	}

	public void storeclose()
	{
		menu.SetActive (true);
		menuset.SetActive (true);
		commonPanel.SetActive (false);
		store.SetActive (false);
		// Back to the page that opened the store; the record is cleared for the next opening.
		if(fromBikeSel || fromCharSel)
			play();
		if(fromCharSel)
			ShowOutfitsMenu(true);
		fromMenu = fromBikeSel = fromCharSel = false;
	}

	public void bikeselectplay()
	{
		print ("bike play");
		ls.SetActive (true);
		bikeselection.SetActive (false);
		// This needs CarSelection.instance, which CarSelection sets in Start, so the bike page
		// must have started before this runs.
		PlayerPrefs.SetInt("SelectedCar",CarSelection.instance.CurIndex);
	}

	public void backtomenu()
	{
		print ("backtomenu");
		bikeselection.SetActive (false);
		menu.SetActive (true);
		commonPanel.SetActive (false);
		menuset.SetActive (true);
	}
	public void backtobikeselection()
	{
		ls.SetActive (false);
		bikeselection.SetActive (true);

	}
	public void showlb()
	{
		AdManager.instance.ShowLeaderBoards();

	}
	public void showach()
	{
		AdManager.instance.ShowAchievements();
	}
}
