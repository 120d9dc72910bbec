/*
 * Runs a paged level picker in which Levels holds every level button and Levelsets holds the
 * pages, one shown at a time. LevelsUnlocked in PlayerPrefs decides which page opens, which
 * buttons get child 0 switched on, and which levels can start. The page flips share isTweendone,
 * which blocks input for the 0.7 s scale-in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection_BikeMaster : MonoBehaviour 
{
	public GameObject[] Levels;

	public GameObject[] Levelsets;
	public  GameObject[] lockimg;

	int unlockedLevels;
	public Sprite  Lock;

	int index = 0;
	bool isTweendone = true;
	public static int SelectedLevel;
	
	// Use this for initialization
	void Start () 
	{      print("unlocked levels "+PlayerPrefs.GetInt("LevelsUnlocked"));
		if(!PlayerPrefs.HasKey("LevelsUnlocked"))
		{
			PlayerPrefs.SetInt("LevelsUnlocked",1);
		}
	   unlockedLevels = PlayerPrefs.GetInt("LevelsUnlocked");
		for (int i=0; i<Levels.Length; i++) 
		{
			// Child 1 of each button must hold a Text, which gets the 1-based level number.
			Levels[i].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = (i+1).ToString();
		}
        for (int i = 0; i < Levelsets.Length; i++)
        {
            Levelsets[i].SetActive(false);
        }
        // Each page holds three levels: with 1 to 3 unlocked, page 0 opens, and with 7 unlocked,
        // page 2 opens because (7-1)/3 = 2.
        index = (PlayerPrefs.GetInt("LevelsUnlocked") - 1)/ 3;
        Levelsets[index].SetActive(true);
        iTween.ScaleFrom(Levelsets[index], iTween.Hash("Scale", Vector3.zero, "time", .7f, "easetype", iTween.EaseType.easeOutBack));
        CheckLocks();
		
		if (AdManager.instance)
			AdManager.instance.RunActions(AdManager.PageType.LvlSelection,PlayerPrefs.GetInt("SelectedLevel"),0);
		
	}

	public void nextBtn()
	{
		if(isTweendone)
		{
			isTweendone = false;
			if (index < Levelsets.Length - 1)
			{
				index++;
				
				for (int i = 0; i < Levelsets.Length; i++)
				{
					Levelsets[i].SetActive(false);
				}
				Levelsets[index].SetActive(true);
				iTween.ScaleFrom(Levelsets[index], iTween.Hash("Scale", Vector3.zero, "time", .7f, "easetype", iTween.EaseType.easeOutBack));
			}
			// This is scheduled even on the last page, so the gate always reopens.
			Invoke("tweenDone",0.7f);
		}
		
	}
	void tweenDone()
	{
		isTweendone = true;
	}
	public void prevBtn()
	{
		if(isTweendone)
		{
			isTweendone = false;
			if (index > 0)
			{
				index--;
				
				for (int i = 0; i < Levelsets.Length; i++)
				{
					Levelsets[i].SetActive(false);
				}
				Levelsets[index].SetActive(true);
				iTween.ScaleFrom(Levelsets[index], iTween.Hash("Scale",Vector3.zero,"time",.7f,"easetype",iTween.EaseType.easeOutBack));
			}
			Invoke("tweenDone",0.7f);
		}
	}
	// Update is called once per frame
	void Update () 
	{
		
	}

	public void unlockalllevels()
	{
	   
	}

	public void CheckLocks()
	{
		for (int i=0; i<Levels.Length; i++) 
		{
			// This only turns child 0 on for levels beyond the unlocked count; it never turns it
			// off.
			if( i+1 > PlayerPrefs.GetInt("LevelsUnlocked"))
			{
				Levels[i].transform.GetChild(0).gameObject.SetActive(true);
			}
		}
	}

	public void SelectLevel(int level)
	{
		// An unlocked level is stored in PlayerPrefs and in the static field, then the Loading
		// scene opens with LoadingCs.nextlevel naming the scene that follows. Locked levels go to
		// AdManager.BuyItem instead.
		if (level <= PlayerPrefs.GetInt("LevelsUnlocked"))
		{
			PlayerPrefs.SetInt ("SelectedLevel", level);
			SelectedLevel = level;
			LoadingCs.nextlevel = "InGameNew";
			SceneManager.LoadScene("Loading");
		}
		else
		{
			print("level is locked");
			AdManager.instance.BuyItem(0,true,null);
		}

	}
}
