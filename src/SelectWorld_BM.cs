/*
 * Controls a world-choice page that hides itself at start and stores the picked world in the
 * static selectedWorld, which changeTexture reads. While the page is open it listens to
 * BackNavController's back event. The back action closes the page, shows BS_Menu and opens
 * ReffMenu page 0.
 */
using UnityEngine;

public class SelectWorld_BM : MonoBehaviour 
{
	public Menu_BikeMaster ReffMenu;

	public static SelectWorld_BM obj;
	public static int selectedWorld = 1;
	// Use this for initialization
	void Awake ()
	{
		obj = this;
	}
	void Start()
	{
		// Awake has already set obj, so Open works on the hidden page.
		this.gameObject.SetActive(false);
	}

	public void Open()
	{
		this.gameObject.SetActive(true);
		UpdatePageStatus();
	}
	public void Close()
	{
		this.gameObject.SetActive(false);
	}
	void OnDisable()
	{
		// The handler is unsubscribed on hide, so back presses stop reaching this page.
		BackNavController.backfunctionEvent -= new BackNavController.backFunction(checkBack);
	}


	public void ChooseWorld(int world)
	{
		selectedWorld = world;
		Close();
	}

	public void backClose ()
	{
		Close();
		BS_Menu.Obj.ShowMenu();
		ReffMenu.Open(0);
	}

	public void UpdatePageStatus()
	{		
		// Removed first, so repeated opens keep a single checkBack call.
		BackNavController.backfunctionEvent -= new BackNavController.backFunction(checkBack);
		BackNavController.backfunctionEvent += new BackNavController.backFunction(checkBack);
		// The page name is added to the navigation string only once, because Contains blocks
		// repeats.
		if(!BackNavController.pageNavigationStr.Contains(this.name))
		{
			BackNavController.pageNavigationStr += "_"+this.name;
			BackNavController.Instance.Checklist(this.gameObject);
		}
	}
	
	
	void checkBack()
	{
		// This handler acts only while the page is visible.
		if(this.gameObject.activeSelf)
		{
			backClose();
		}
	}
}
