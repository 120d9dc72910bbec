/*
 * Runs a vehicle picker that shows one car model and one spec panel for the 1-based CurIndex.
 * UpdateIndex steps the index and UpdateCars redraws the view. Ownership and money live in
 * PlayerPrefs under CarUnlocked<n> and TotalMoney, so BuyCar and UnlockALLCars only write those
 * keys and redraw. Animated changes go through ShowBike, which lowers the base, swaps the model
 * while it is down and raises it again, with canChange blocking further steps until the rise ends.
 * GotoLevel stores the choice as SelectedCar.
 */
using UnityEngine;
using System.Collections;

public class CarSelection : MonoBehaviour {

	public  int CurIndex = 1;
	public GameObject[] AllCars;
	public GameObject[] AllSpecs;
	public GameObject PricePatch;
	public UnityEngine.UI.Text PriceText;
	public UnityEngine.UI.Text MoneyAvail;
	public GameObject BuyButton;
	public  GameObject PlayButton;
	public GameObject Lock;
	public GameObject Fshare;
	bool canChange = true;
	public int[] CarPrices;
	public static CarSelection instance;
	public GameObject particlebike;
	public GameObject BikeBase;
	Vector3 BasePos;
	Vector3 BaseFromPos;

	
	// Use this for initialization
	void Start () 
	{
		BasePos = BikeBase.transform.position;
		BaseFromPos = BasePos;
		// ShowBike drops the base 200 units below its resting height; for example, a rest y of 0
		// gives a low point of -200.
		BaseFromPos.y -= 200;
		Time.timeScale = 1f;
		instance = this;

		if(!PlayerPrefs.HasKey("SelectedCar"))
		{
			PlayerPrefs.SetInt("SelectedCar",1);
		}
		// Car 1 is drawn first without animation, and the saved SelectedCar is applied after it
		// with animation.
		CurIndex = 1;
		PlayerPrefs.SetString("CarUnlocked1","true");
		UpdateCars(false);
		if(PlayerPrefs.GetString("CarUnlocked2") == "true")
		{
			PlayButton.SetActive(true);
			Fshare.SetActive(false);
		}
		
		CurIndex = PlayerPrefs.GetInt("SelectedCar");
		UpdateCars(true);
		if (AdManager.instance)
			AdManager.instance.RunActions(AdManager.PageType.Upgrade,PlayerPrefs.GetInt("SelectedLevel"),0);

    }
    void enableparticle()
    {
        particlebike.SetActive(true);


    }
    void desableparticle()
    {
        particlebike.SetActive(false);


    }

    public void WatchVideoForCoins()
    {
        Debug.Log("---- MenuWatchVideo Click");
        AdManager.instance.ShowRewardVideoWithCallback((bool result) =>
        {
            if (result)
            {
            }

        });
       
    }


    // Update is called once per frame
    void Update () 
	{
	
	}

	IEnumerator ShowBike()
	{
		canChange = false;
		BikeBase.transform.position = BasePos;
		iTween.MoveTo(BikeBase,iTween.Hash("y",BaseFromPos.y, "time", .5f , "easetype", iTween.EaseType.linear));
		yield return new WaitForSeconds(0.5f);
		iTween.Stop(BikeBase);
		iTween.MoveTo(BikeBase,iTween.Hash("y",BasePos.y, "time", 0.8f , "easetype", iTween.EaseType.easeOutCirc));
		// ResetCanChange fires 0.8 s after the rise starts, which is 1.3 s after ShowBike began,
		// when the rise ends.
		Invoke("ResetCanChange",0.8f);
		// The model is swapped 0.5 s in, while the base sits at its low point.
		for(int i =0; i < AllCars.Length; i++)
		{
			AllCars[i].SetActive(false);
			if(i == CurIndex - 1)
			{
				AllCars[CurIndex -1].SetActive(true);
			}
		}
		yield return new WaitForSeconds(0.8f);
		
	}
	void ResetCanChange()
	{
		canChange = true;
	}
	public void UpdateIndex(bool inc)
	{
		int index = CurIndex;
		if(canChange)
		{
			if(inc)
			{
				index++;
			}
			else
			{
				index--;
			}
			// The bounds are fixed at 1..15, which matches the fifteen keys UnlockALLCars writes.
			// At 15, an increase clamps back to 15, index equals CurIndex, and nothing is redrawn.
			index = Mathf.Clamp(index,1,15);
			if(index != CurIndex)
			{
				CurIndex = index;
			
				UpdateCars(true);
			}
			Debug.Log("index"+index + "cindex" +CurIndex);
		}
	}

	public void UnlockALLCars()
	{
		for (int i = 1; i < 16; i++) 
		{
			PlayerPrefs.SetString("CarUnlocked"+i,"true");
		}
		UpdateCars (true);
	}

	public void UpdateCars(bool Animate)
	{
		MoneyAvail.text = PlayerPrefs.GetInt("TotalMoney").ToString();

		if(!Animate)
		{
			for(int i =0; i < AllCars.Length; i++)
			{
				AllCars[i].SetActive(false);
				if(i == CurIndex - 1)
				{
					AllCars[CurIndex -1].SetActive(true);
				}
			}
		}
		else
		{
			StartCoroutine(ShowBike());
		}
		if(PlayerPrefs.GetString("CarUnlocked" + CurIndex) == "true" )
		{
			Lock.SetActive(false);
			BuyButton.SetActive(false);
			PricePatch.SetActive(false);
			PlayButton.SetActive(true);
			Fshare.SetActive(false);
		}
		else
		{
			// CarPrices is read at CurIndex itself, while AllCars and AllSpecs use CurIndex - 1,
			// so car 3 shows CarPrices[3] alongside AllCars[2].
			PriceText.text = CarPrices[CurIndex].ToString();
			Lock.SetActive(true);
			BuyButton.SetActive(true);
			PlayButton.SetActive(false);
			PricePatch.SetActive(true);
			Fshare.SetActive(false);
        }

		for(int i =0; i < AllSpecs.Length; i++)
		{
			AllSpecs[i].SetActive(false);
		}
		AllSpecs[CurIndex - 1].SetActive(true);
	}

	public void BuyCar()
	{
		// If TotalMoney is short, nothing changes. For example, 5000 against a price of 3000
		// leaves 2000 and unlocks the car. The redraw is not animated, so canChange is left alone.
		if(PlayerPrefs.GetInt("TotalMoney") >= CarPrices[CurIndex])
		{
			PlayerPrefs.SetInt("TotalMoney",PlayerPrefs.GetInt("TotalMoney") - CarPrices[CurIndex]);
			PlayerPrefs.SetString("CarUnlocked"+CurIndex,"true");
			UpdateCars(false);
		}
	}

	public void GotoLevel()
	{
		Debug.Log("cindex"+CurIndex);
		// This only records the pick; no scene is loaded here.
		PlayerPrefs.SetInt("SelectedCar",CurIndex);
	}
}
