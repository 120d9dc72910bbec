/*
 * Handles clicks on a user-level popup drawn with GUITexture objects, which are found by name on
 * each press. On a mouse press, while SyroVo.InUserlvlActive is true, it hit-tests the close,
 * download and create buttons. It slides and fades the Group1 and Group2 tab rows with iTween. For
 * ten tab buttons it rebuilds the SliderControlVertical tiles from a start number in tabSeries.
 * After any press during the popup, tabsLocked blocks tab presses for two seconds.
 */
using UnityEngine;

public class UserlvlBtns : MonoBehaviour
{	
	private bool tabsLocked;

	/// <summary>
	/// This holds the start number for each tab: downTab1 passes 1, downTab4 passes 301, and each
	/// tab starts 100 past the one before.
	/// </summary>
	private int[] tabSeries = new int[] {1,101,201,301,401,501,601,701,801,901};
	void Start ()
	{
		// Group2 starts faded out; the next and prev buttons later fade it in and back out.
		iTween.FadeTo (GameObject.Find ("Group2"), iTween.Hash ("alpha", 0, "time", .5f, "delay", .01, "easetype", "easeInExpo"));
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			// The mouse position is narrowed to a Vector2 for the rect checks, and button 0 is the
			// primary button.
			BtnClicksdown(Input.mousePosition);
		}
		
	}
	void BtnClicksdown (Vector2 position)
	{
		// Nothing is hit-tested or locked while the popup flag is false.
		if (SyroVo.InUserlvlActive == true) {		
			// These three checks are separate ifs, so overlapping rects would fire more than one
			// button.
			if (GameObject.Find ("uselvlpopupclose").GetComponent<GUITexture> ().GetScreenRect ().Contains (position)) {
				SyroVo.userlvlDown ();
				SyroVo.MenuUp ();
			}
			if (GameObject.Find ("Download").GetComponent<GUITexture> ().GetScreenRect ().Contains (position)) {	
				SyroVo.DownloadlvlUp ();
				SyroVo.userlvlDown ();
				// The downloaded list is filled after the SyroVo page calls, while the create
				// branch below fills its list first.
				SliderControlHorizontal.mee.setDownloadedItems();
											
			} if (GameObject.Find ("create").GetComponent<GUITexture> ().GetScreenRect ().Contains (position)) {
				SlidercreatelvlControlHorizontal.mee.setCreatedItems();
				SyroVo.CreatelvlUp ();
				SyroVo.userlvlDown ();
			
			} 
			
			// Group1 slides out to x -1, and Group2 slides to .1282493, the x that Group1 returns
			// to under prevDownTabs, while Group2 fades in.
			if(GameObject.Find ("nextDownTabs").GetComponent<GUITexture> ().HitTest (Input.mousePosition))
			{
				iTween.MoveTo(GameObject.Find("Group1"), iTween.Hash("x", -1f , "time", .8f, "delay", .05, "easetype", "easeInExpo"));
				
				iTween.MoveTo(GameObject.Find("Group2"), iTween.Hash("x", .1282493f , "time", .8f, "delay", .05, "easetype", "easeOutExpo"));
				iTween.FadeTo (GameObject.Find ("Group2"), iTween.Hash ("alpha", 1, "time", .5f, "delay", .05, "easetype", "easeInExpo"));
				
							}
			
			if(GameObject.Find ("prevDownTabs").GetComponent<GUITexture> ().HitTest (Input.mousePosition))
			{
				// This is the reverse slide: Group2 moves out to 1.19058, Group1 comes back, and
				// Group2 fades to 0 after a slightly longer delay.
				iTween.MoveTo(GameObject.Find("Group2"), iTween.Hash("x", 1.19058f , "time", .8f, "delay", .05, "easetype", "easeInExpo"));
				
				iTween.MoveTo(GameObject.Find("Group1"), iTween.Hash("x", .1282493f , "time", .8f, "delay", .05, "easetype", "easeOutExpo"));
				iTween.FadeTo (GameObject.Find ("Group2"), iTween.Hash ("alpha", 0, "time", .5f, "delay", .1, "easetype", "easeInExpo"));
				
			}
			
			// The tab checks form one else-if chain, so a click loads tiles for at most one tab,
			// and only while tabsLocked is false.
			if(GameObject.Find ("downTab1").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false )
			{				
				
				print("creatNext Buttons");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[0]);
			}
			else if(GameObject.Find ("downTab2").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 2");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[1]);
			}
			else if(GameObject.Find ("downTab3").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 3");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[2]);
			}
			else if(GameObject.Find ("downTab4").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 4");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[3]);
			}
			else if(GameObject.Find ("downTab5").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 5");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[4]);
			}
			else if(GameObject.Find ("downTab6").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 6");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[5]);
			}
			else if(GameObject.Find ("downTab7").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 7");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[6]);
			}
			else if(GameObject.Find ("downTab8").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 8");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[7]);
			}
			else if(GameObject.Find ("downTab9").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 9");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[8]);
			}
			else if(GameObject.Find ("downTab10").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
			{
				print("creatNext Buttons in 10");
				
				SliderControlVertical.mee.clearTiles();
				SliderControlVertical.mee.createTiles(tabSeries[9]);
			}
			else
			{
				if(GameObject.Find ("popupDown").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
				{				
				}
				else if(GameObject.Find ("popupTop").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
				{
				}
				else if(GameObject.Find ("popupBgBottom").GetComponent<GUITexture> ().HitTest (Input.mousePosition) && tabsLocked==false)
				{
				}			
				
			}
			// This is set after every popup press, hit or miss. Each press schedules its own
			// unlockTabs, so the earliest pending call reopens the tabs 2 s after the first
			// locking press.
			tabsLocked=true;
			Invoke("unlockTabs",2f);			
		}
	}
	
	void unlockTabs()
	{
		tabsLocked = false;
	}
}
