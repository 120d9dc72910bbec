/*
 * Runs one race level: it reports the bike's progress along a UI bar, turns fail and complete
 * notifications into score, coin and unlock changes, and opens the matching panels. Other code
 * calls the static NotifyLevelFail and NotifyLevelComplete, which raise static events that the
 * live controller subscribes to in OnEnable. isLevelCompleted is the shared latch: StopCamera sets
 * it, and after that any later fail or complete is ignored. Single-player completion adds the
 * level score to stored totals, unlocks the next level and animates the summary texts, while
 * multiplayer only opens the finish panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

using UnityEngine.SocialPlatforms;

public class GameController : MonoBehaviour
{
	public static int TotalScore = 0;
	/// <summary>
	/// Base score per level index, used as the upper bound when levelFailed lowers levelscores.
	/// </summary>
	public static int[] 	fixedscores = new int[]{ 200, 400, 800, 1200, 1500, 1700, 1900, 2100, 2300, 2500, 2800, 3000, 3200, 3400, 3500, 3800,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};

	/// <summary>
	/// Current per-level reward, lowered by each fail and read on completion; it is static, so
	/// reductions last across scene reloads.
	/// </summary>
	public static  int[] 	levelscores = new int[]{ 200, 400, 800, 1200, 1500, 1700, 1900, 2100, 2300, 2500, 2800, 3000, 3200, 3400, 3500, 3800,9000,9500,10000,10500,11000,11500,12000,12500,13000,13500,14000,14500,15000,15500};
    public static int starsCollected = 0; 
    public static Vector3 savepoint = Vector3.one;
    public Levelfail1 levelFailRef;
    public LevelComplte_BikeMaster lvlCompleteScriptRef;
    public Pause_BikeMaster pauseScriptRef;
    public SkipLevel_BM skipLvlRef;
	public RateUs_BM RateusReff;
	public MultiPlayerFinish multiPlayerFinishRef;

    public static bool startFromSavePoint;
    public static bool isLevelCompleted = false;

    public GameObject GameContinuePanel;
    public GameObject GameOver;
    public Text[] summaryTxts;
    int flips;
    int LvlScore;

    public delegate void LevelFail();
    public static event LevelFail levelFailEvent;

    public delegate void LevelComplete();
    public static event LevelComplete levelCompleteEvent;

    private static Vector3 lcEffectsPos=Vector3.zero;
	public static int totalFails=0;

    public Image bar;
    public Image[] stars;
    public GameObject[] particles;
    public GameObject LevelObj,ProgressSetup;
    public Image ProgressBar,ProgressBG,ProgressPointer;

    public Transform[] StarsT;

    public Transform StartPoin;
    public Transform EndPoint;
    public Transform PlayerBike;

    float barwd;

    public static GameController Instance;
	public static string WonedReward = "0";
	/// <summary>
	/// Runs one second after Awake, so StarsManager and the level objects exist first. Each star
	/// icon is placed at the bar's x plus bar width times its straight-line distance from the start
	/// over the start-to-end distance. It expects StarsT to hold at least stars.Length entries.
	/// </summary>
	void SetProgressBar()
    {
        ProgressSetup.SetActive(true);

        if (StarsManager._instance)
            StarsT = StarsManager._instance.Stars;
        

        if (StarsT.Length > 0)
        {
            Debug.Log("Set ");

            for (int i = 0; i < stars.Length; i++)
            {
                float ratio = Vector3.Distance(StarsT[i].position, StartPoin.position) / Vector3.Distance(EndPoint.position, StartPoin.position);

                Vector2 pos = stars[i].rectTransform.anchoredPosition;

                pos.x = ProgressBar.rectTransform.anchoredPosition.x + ProgressBar.rectTransform.sizeDelta.x * ratio;

                stars[i].rectTransform.anchoredPosition = pos;
            }
        }
    }

    void Update()
    {
        // Until EndPoint is set, each frame looks for the FinishSetup child of LevelObj and skips
        // the progress update.
        if (EndPoint)
        {
            // Straight-line ratio: a bike 50 units from the start on a 200-unit course gives 0.25.
            float progress = Vector3.Distance(StartPoin.position, PlayerBike.transform.position) / Vector3.Distance(StartPoin.position, EndPoint.position);
            ProgressBar.fillAmount = progress;

            RectTransform barRect = ProgressBar.GetComponent<RectTransform>();
            RectTransform pointerRect = ProgressPointer.GetComponent<RectTransform>();

            Vector2 pointerPos = new Vector2();
            // Offsets by half the pointer width so the pointer's centre sits on the fill edge: bar
            // x 0, width 400, progress 0.25, pointer width 20 gives x 90.
            pointerPos.x = barRect.anchoredPosition.x + barRect.sizeDelta.x * progress - pointerRect.sizeDelta.x / 2f;
            pointerPos.y = pointerRect.anchoredPosition.y;
            ProgressPointer.rectTransform.anchoredPosition = pointerPos;
        }
        else if (LevelObj)
        {
            EndPoint = LevelObj.GetComponentInChildren<FinishSetup>().transform;
        }
    }

    void Awake()
    {
        Instance = this;
        Invoke("SetProgressBar", 1);
    }
    public string Gamestatus="Ingame";
    void Start ()
	{
		// Resets per-run static state, because statics outlive scene reloads.
		StarsManager.starCount = 0;

		BS_Menu.isNextLevelClicked = false;

		WonedReward = "0";
		Instance = this;
        Gamestatus="Ingame";
        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.InGame, PlayerPrefs.GetInt("SelectedLevel"), 0);
        }
	}

	void OnApplicationPause ()
	{
       
	}

	void OnEnable ()
	{
		// The events are static, so the handlers must be removed in OnDisable or a disabled
		// controller would keep receiving them; removing a new delegate for the same method and
		// target matches the one added.
		levelFailEvent += new LevelFail (levelFailed);
		levelCompleteEvent += new LevelComplete (levelCompleted);
		isLevelCompleted = false;
	}

	void OnDisable ()
	{
		levelFailEvent -= new LevelFail (levelFailed);
		levelCompleteEvent -= new LevelComplete (levelCompleted);
	}

    void ShowLfAdd()
    {
        
    }
	/// <summary>
	/// Fail handler: shows the fail panel, stops the audio and lowers this level's reward by 100
	/// within half to all of its base. For level 0 (base 200): 200 becomes 100, and a further fail
	/// stays at 100.
	/// </summary>
	public void levelFailed ()
	{
		RBike.obj.HideControls ();
       


        if (levelFailRef)
            levelFailRef.gameObject.SetActive(true);

		if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (1, 0.5f);
			SoundManager.obj.stopBikeSound ();
		}

        print("failed");
        Invoke("ShowLfAdd", 0.3f);
        levelscores[LevelSelection_BikeMaster.SelectedLevel] -= 100;
        levelscores[LevelSelection_BikeMaster.SelectedLevel] = Mathf.Clamp(levelscores[LevelSelection_BikeMaster.SelectedLevel], fixedscores[LevelSelection_BikeMaster.SelectedLevel] /2, fixedscores[LevelSelection_BikeMaster.SelectedLevel]);
        

        totalFails += 1;
        // Takes a star away on each fail but never below 1.
        if(LevelComplte_BikeMaster.StarCount >1)
        {
            LevelComplte_BikeMaster.StarCount--;
        }
        // Wraps the fail counter back to 0 when it reaches 15.
        if(totalFails >= 15)
        { 
            totalFails = 0;
        }

	}
    void failRunActions()
    {
    }
	/// <summary>
	/// Multiplayer loss path; StopCamera latches isLevelCompleted, so a later completion or fail
	/// does nothing.
	/// </summary>
	public void LevelFailed ()
	{
		if (isLevelCompleted) {
			return;
		}

		if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (0, 1);
		}

		if (SoundManager.obj) {
			SoundManager.obj.PlaySource3Clip (0, 0, " no char sound");
		}

		StopCamera ();

		this.MultiPlayerFinish (false);
	}
	public void MoreGamesShow()
	{
		AdManager.instance.ShowMoreGames ();
	}
    void Check()
    {
    }
    void ShowAd()
    {

    }
    /// <summary>
    /// Runs at most once per level because of the isLevelCompleted guard and the StopCamera latch
    /// below.
    /// </summary>
    public void levelCompleted ()
	{
		if (isLevelCompleted) {
			return;
		}

		if (SoundManager.obj) {
			SoundManager.obj.StopBgM ();
			SoundManager.obj.PlaySource1Clip (0, 1);
		}

		if (SoundManager.obj) {
			SoundManager.obj.PlaySource3Clip (0, 0, " no char sound");
		}
		StopCamera ();

		if (Menu_BikeMaster.IsMultiPlayer) {
			this.MultiPlayerFinish (true);
		} else {
            // Timed steps: bike braking at 1 s, panel open at 1.5 s, summary tweens from 1 s to 2
            // s.
            Invoke("stopBike", 1);
            Invoke("ShowAd", 2.2f);
            Invoke("Check", 0.3f);

			Debug.Log ("lvcompleted......");
          
            // Reads the level index from PlayerPrefs "SelectedLevel"; the reward reflects any
            // reductions from earlier fails.
            LvlScore = levelscores[PlayerPrefs.GetInt("SelectedLevel")];         

            TotalScore =PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore,0);
            TotalScore += LvlScore;
            PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, TotalScore);
            
            PlayerPrefs.SetInt ("TotalMoney", PlayerPrefs.GetInt ("TotalMoney") + LvlScore);
            print("total money" + PlayerPrefs.GetInt("TotalMoney"));
            lvlCompleteScriptRef.Invoke("Open", 1.5f);
			
			UnlockNextLevel ();
            StartCoroutine(showLevelCompAnim());
			Debug.Log ("--- totalLevelUnlocked" + PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked, 1));
			// Reaching the last world-1 level also shows the GameOver object.
			if (LevelSelection_BikeMaster.SelectedLevel == CreateLevelButtons_BM.totalLevelsInGameW1) {
				GameOver.SetActive (true);
			}
            DisplaySummary();

            // Adds to the static RateLevelNo on every completion: world 2 adds 2*7+1 = 15, world 3
            // adds 30, world 4 adds 45, world 5 adds 60, world 1 adds nothing.
            switch (SelectWorld_BM.selectedWorld)
            {
                case 1: break;
                case 2: RateLevelNo = RateLevelNo + (SelectWorld_BM.selectedWorld * 7)+1; Debug.Log("RateLevelNo::::::::" + RateLevelNo + "......" + SelectWorld_BM.selectedWorld); break;
                case 3: RateLevelNo = RateLevelNo +( (SelectWorld_BM.selectedWorld * 10)); break;
                case 4: RateLevelNo = RateLevelNo + (SelectWorld_BM.selectedWorld * 11)+1; break;
                case 5: RateLevelNo = RateLevelNo + (SelectWorld_BM.selectedWorld * 12) ; break; 
            }
            Debug.Log("RateLevelNo:" + RateLevelNo+">>>>>>>>>>"+SelectWorld_BM.selectedWorld);
		}
	}
    void stopBike()
    {
        // High drag makes the 2D body slow down quickly instead of rolling past the finish.
        PlayerBike.GetComponent<Rigidbody2D>().drag = 100;
    }
    public static int RateLevelNo;
    /// <summary>
    /// Worlds 1 and 2 keep separate unlock keys. Progress advances only when the level just
    /// finished is the highest unlocked one, is below the world's level count, and is not a daily
    /// challenge. Example: unlocked 3, selected 3, 20 levels gives 4 and a 2000-coin reward, while
    /// replaying level 2 writes back 3 unchanged. Other worlds read the world-1 key and store
    /// nothing.
    /// </summary>
    public void UnlockNextLevel ()
    {
      
        int CurrentLevel = PlayerPrefManager.getIntVal(PlayerPrefManager.levelsUnlocked,1);

        if (SelectWorld_BM.selectedWorld == 1)
        {
            CreateLevelButtons_BM.totalLevelsInGame = CreateLevelButtons_BM.totalLevelsInGameW1; 
        }
        else if (SelectWorld_BM.selectedWorld == 2)
        {

           CurrentLevel = PlayerPrefManager.getIntVal(PlayerPrefManager.levels_Wb_Unlocked, 1);
           
            CreateLevelButtons_BM.totalLevelsInGame = CreateLevelButtons_BM.totalLevelsInGameW2;
        }
     
        if(CurrentLevel == LevelSelection_BikeMaster.SelectedLevel && CurrentLevel < CreateLevelButtons_BM.totalLevelsInGame && !DailyChallangePage_BM.isDailyChalLevelPlaying)
        {
            CurrentLevel += 1;

            WonedReward = 2000 + string.Empty;

            StoreManager.AddCoins(2000, false);
            


            Debug.Log("Total coins:====" + PlayerPrefManager.getIntVal(PlayerPrefManager.totalCoinsHave, 1));


        }
        Debug.Log("lvl unlocked" +CurrentLevel);

        if (SelectWorld_BM.selectedWorld == 1)
        {
            PlayerPrefManager.setIntVal(PlayerPrefManager.levelsUnlocked, CurrentLevel);
        }
        else if (SelectWorld_BM.selectedWorld == 2)
        {
            PlayerPrefManager.setIntVal(PlayerPrefManager.levels_Wb_Unlocked, CurrentLevel);
        }
        // Daily challenge levels report 1000 as the reward text.
        if (DailyChallangePage_BM.isDailyChalLevelPlaying)
        {
            WonedReward = "1000";
        }
    }

    void RunActionsLC()
    {

    }

    /// <summary>
    /// Three iTween value tweens from 0, each lasting 0.1 s, start at 1 s, 1.2 s and 2 s. They call
    /// yourScoreTween1 to 3 by name through onupdate, which fill summaryTxts 0 to 2. The middle
    /// figure is a random 50 to 499, since the int Range excludes its maximum.
    /// </summary>
    void DisplaySummary()
    {
        int target = Mathf.Abs(LvlScore);
        int CumulatedCoins = UnityEngine.Random.Range(50, 500);
        int Totalcoins = Mathf.Abs(PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0));
        iTween.ValueTo (this.gameObject, iTween.Hash ("from",0,"to", target, "time", 0.1f,"onupdatetarget", gameObject,"onupdate","yourScoreTween1","easetype",iTween.EaseType.linear,"delay",1f));

        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", CumulatedCoins, "time", 0.1f, "onupdatetarget", gameObject, "onupdate", "yourScoreTween2", "easetype", iTween.EaseType.linear, "delay", 1.2f));
        iTween.ValueTo(this.gameObject, iTween.Hash("from", 0, "to", Totalcoins, "time", 0.1f, "onupdatetarget", gameObject, "onupdate", "yourScoreTween3", "easetype", iTween.EaseType.linear, "delay", 2f));

       
    }
    void yourScoreTween1(int value)
    {

        summaryTxts[0].text = value.ToString();
    }
    void yourScoreTween2(int value)
    {

        summaryTxts[1].text = value.ToString();
    }
    void yourScoreTween3(int value)
    {

        summaryTxts[2].text = value.ToString();
    }

    /// <summary>
    /// Only latches isLevelCompleted, which blocks later fail and complete handling.
    /// </summary>
    void StopCamera ()
	{
		isLevelCompleted = true;
	
	}

	public static void NotifyLevelFail ()
	{
		Debug.Log ("Notifying level fail..");
		// A fail reported after the level has been completed is dropped.
		if (!isLevelCompleted) {
			levelFailEvent ();
		}
	}

	/// <summary>
	/// Stores the finish position for showLevelCompAnim before raising the event; a repeat call
	/// only moves that position, because levelCompleted returns early.
	/// </summary>
	public static void NotifyLevelComplete (Vector3 position)
	{
		lcEffectsPos = position;
		Debug.Log ("pos to celebrate" );
		levelCompleteEvent ();
	

	}


    /// <summary>
    /// Spawns the first effects prefab and moves it to three points 0.5 s apart, using xOffsets 0
    /// to 2. For i = 0 it sits at the finish minus (0.5, 0.1, 2).
    /// </summary>
    IEnumerator showLevelCompAnim()
    {
        GameObject eff = Instantiate(GameEffectsControler.instance.particleSystems [0]);
        eff.transform.position = lcEffectsPos -new Vector3( xOffsets [0] + 1f, -0.5f, 0);
       
        for (var i = 0; i < 3; i++)
        {

            eff.transform.position = lcEffectsPos - new Vector3(xOffsets[i] -2.5f , 0.1f,2f);
            yield return new WaitForSeconds(0.5f);
        }
    }

    float[] xOffsets = { 3f, 1.5f, 0, 3f, 1.5f, 0f };

    public void moreGames()
    {
        Gamestatus = "Moregames";
    }
	public void GoHome ()
	{
        
        loading.LoadTheLevel("MainMenu");
        // Clears the fail counter so the next session starts from zero.
        totalFails = 0;
    }
	public void MultiPlayerFinish (bool isWin)
	{
		multiPlayerFinishRef.Open (isWin);

	}

	public void OpenRateUsPopup ()
	{
        RateusReff.Open("Rate to support");
	}
}
