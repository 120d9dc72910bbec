/*
 * Drives the editor tutorial. While HelpMode is on, Start locks most editor buttons and the
 * inventory scroll, then shows the first help image. Each Nexthelp call shows the step that
 * matches the static Helpcount, which this class only resets and never advances. ShowHelp puts the
 * numbered image on screen and points or hides an arrow. Steps that use Invoke delay their image
 * by 0.5 s so that a panel closing first can finish.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorialhelp : MonoBehaviour {
    /// <summary>
    /// Static, so it stays set across scene loads until other code changes it.
    /// </summary>
    public static bool HelpMode = true;
    public string Allimages= "***********imgs****";
    public GameObject Objlistpar, Themeslistpar;
    public GameObject Inventorybtn, Themebtn;
    public GameObject Scorebar, Inventorylist;
    public GameObject Snapbtn,Themesbtn;
    public GameObject Endpointbtn;
	public GameObject Startpointbtn;
	public GameObject Testlevelbtn;
    public InventoryList _Inventlist;
    public MainView _mainview;
    public static int Helpcount;
    public static Tutorialhelp Obj;
    public GameObject Help_images;
    public GameObject HelpHolder;
    public GameObject Arrow;
    public GameObject okBtn;
    // Use this for initialization
    public static int HelpNum;
    public static int Xpos;
    public static int Ypos;
    void Awake()
    {  //for help purpose
        HelpHolder.SetActive(false);
        Obj = this;
        if (HelpMode)
        {
            // Step counter restarts only when the tutorial is on.
            Helpcount = 0;
        }
    }
	void Start () {
        if (HelpMode)
        {
            Help_images.SetActive(false);
            // Schedules button locking and the first help image at 1 s, a re-enable of inventory
            // items also at 1 s, and the scroll lock at 2 s.
            Invoke("Disablescrollbar",2);
            Invoke("Disableallbtns", 1.0f);
            Invoke("Checknow", 1);
        }
    }
    //for help purpose
    public void Nexthelp()
    {
        Debug.Log("help count "+Helpcount);
        // Steps 1 and 7 only hide the help panel.
        if (Helpcount == 1)
        {
            HelpHolder.SetActive(false);


        }

        if (Helpcount==2)
        {
            HelpHolder.SetActive(false);
            HelpNum = 2;
            Xpos = -401;
            Ypos = 119;
            // Position and image are stored in static fields for CallAfterDlay to read after the
            // delay.
            Invoke("CallAfterDlay", 0.5f);
        }
        if (Helpcount == 3)
        {
            HelpNum = 2;
            Xpos = -383;
            Ypos = 107;
            // Shown at once with direction 4, so the image keeps its place and the arrow stays
            // hidden; Xpos and Ypos set here are reused by steps 4 and 5.
            ShowHelp(HelpNum,0,0,4);
        }

        if (Helpcount == 4)
        {
            HelpNum = 3;
            Invoke("CallAfterDlay", 0.5f);
            
        }

        if (Helpcount == 5)
        {
            HelpNum = 4;
            Invoke("CallAfterDlay", 0.5f);
        }
        if (Helpcount == 6)
        {
            HelpNum = 5;
            Xpos = 0;
            Ypos = 0;
            Invoke("CallAfterDlay", 0.5f);
        }
        if (Helpcount == 7)
        {
            HelpNum = 6;
            HelpHolder.SetActive(false);
        }
        if (Helpcount == 8)
        {
            HelpNum = 7;
            Invoke("CallAfterDlay", 0.5f); okBtn.SetActive(true);
        }
    }

    void CallAfterDlay()
    {
        // Direction 5 moves the help image itself to the stored point, with no arrow.
        ShowHelp(HelpNum, Xpos, Ypos, 5);
    }

    public void gotoEditor()
    {
        AllMenuController_BikeMaster.startwithPage = 2;
        loading.LoadTheLevel("MainMenu");
    }
    
    /// <summary>
    /// HelpNum is 1-based, since image n is tutImages[n - 1]. The arrow is first placed at the
    /// point and hidden, then shown and rotated for directions 0 to 3 (up 180, right 90, down 0,
    /// left 270 degrees). Directions 4 and 5 leave it hidden.
    /// </summary>
    public void ShowHelp(int HelpNum, float xpos = 0, float ypos = 0, int direction = 4)
    {
        HelpHolder.SetActive(true);
        Help_images.GetComponent<Image>().sprite = Help_images.GetComponent<TutSprite>().tutImages[HelpNum - 1];
        Help_images.SetActive(true);
        Arrow.transform.localPosition = new Vector3(xpos, ypos, 0);
        Arrow.SetActive(false);
        if (direction == 5)
        {
            Help_images.transform.localPosition = new Vector3(xpos, ypos, 0);
        }
        //up
        if (direction == 0)
        {
            Arrow.transform.localEulerAngles = new Vector3(0, 0, 180);
            Arrow.SetActive(true);
        }
        //right 
        if (direction == 1)
        {
            Arrow.transform.localEulerAngles = new Vector3(0, 0, 90);
            Arrow.SetActive(true);

        } // down
        if (direction == 2)
        {
            Arrow.transform.localEulerAngles = new Vector3(0, 0, 0);
            Arrow.SetActive(true);

        } // left
        if (direction == 3)
        {
            Arrow.transform.localEulerAngles = new Vector3(0, 0, 270);
            Arrow.SetActive(true);

        }
        if (direction == 4)
        {
            Arrow.SetActive(false);
        }
        }
    

    public void Disableallbtns()
    {
        // Disables only the Button component, so the objects stay visible but stop responding.
        Inventorybtn.GetComponent<Button>().enabled = false;
        Snapbtn.GetComponent<Button>().enabled = false;
        Themebtn.GetComponent<Button>().enabled = false;
        Endpointbtn.GetComponent<Button>().enabled = false;
		Testlevelbtn.GetComponent<Button> ().enabled=false;
        foreach (Transform child in Objlistpar.transform)
        {
            if (child.name == "InventoryObj")
            {
                child.GetComponent<Button>().enabled = false;
            }
        }
        // First step: image 1 with an upward arrow at (-579, 72).
        ShowHelp(1, -579, 72, 0);
    }
    private void Checknow()
    {
        // Leaves only children named "InventoryObj" clickable.
        foreach (Transform child in Objlistpar.transform)
        {
            if (child.name == "InventoryObj")
            {
                child.GetComponent<Button>().enabled = true;
            }
            else
            {
                child.GetComponent<Button>().enabled = false;
            }
        }
    }
    void Disablescrollbar()
    {
        Inventorylist.GetComponent<ScrollRect>().enabled = false;
    }
    public void Disableobjbutton()
    {
        foreach (Transform child in Objlistpar.transform)
        {
            if (child.name == "InventoryObj")
            {
                child.GetComponent<Button>().enabled = false;
            }
        }
        Inventorybtn.GetComponent<Button>().enabled = false;
    }
    public void Enableendpoint()
    {
        Endpointbtn.GetComponent<Button>().enabled = true;
    }
    /// <summary>
    /// Only re-enables the end point button.
    /// </summary>
    public void HideRTController()
    {
        Enableendpoint();
    }

	public void DisbleStartPoint()
	{
		Startpointbtn.GetComponent<Button>().enabled = false;
	}

    // Update is called once per frame
    void Update () {
	
	}
}
