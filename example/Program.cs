/*
 * Plays the game without a player through Engine. Scenes come from Scenes.Build, and time passes
 * only in Engine.Run frames. Each step calls the menu, bike-selection and level-selection
 * components in turn, then logs the saved PlayerPrefs values and the HUD text.
 */
using UnityEngine;

/// <summary>
/// Plays one round as a player would: play, bike selection, level 1, then the ride to the finish.
/// </summary>
public static class Program
{
	public static void Main()
	{
		// This must be set before Open, because Load calls sceneBuilder to build the scene.
		Engine.sceneBuilder = Scenes.Build;
		Engine.Open("MainMenu");
		// Run(1) is 50 frames of 0.02 seconds and Run(1.5f) is 75 frames, so Start, Update and
		// coroutines get time to act after each call.
		Engine.Run(1);
		Menupage menu = Engine.Find<Menupage>();
		menu.play();
		Engine.Run(1.5f);
		CarSelection.instance.UpdateIndex(true);
		Engine.Run(1.5f);
		CarSelection.instance.BuyCar();
		Debug.Log("bike 2 bought: " + (PlayerPrefs.GetString("CarUnlocked2") == "true") + ", wallet " + PlayerPrefs.GetInt("TotalMoney"));
		CarSelection.instance.UpdateIndex(false);
		Engine.Run(1.5f);
		menu.bikeselectplay();
		Engine.Run(1);
		Engine.Find<LevelSelection_BikeMaster>().SelectLevel(1);
		Engine.Run(1);
		Debug.Log("scene: " + Engine.scene);
		Scenes.Ride(Scenes.finishX);
		Engine.Run(3);

		Debug.Log("--- saved");
		Debug.Log("total score: " + PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0));
		Debug.Log("wallet TotalMoney: " + PlayerPrefs.GetInt("TotalMoney"));
		Debug.Log("levels unlocked: " + PlayerPrefs.GetInt("LevelsUnlocked"));
		GameController game = GameController.Instance;
		Debug.Log("summary: score " + game.summaryTxts[0].text + ", coins " + game.summaryTxts[1].text + ", total " + game.summaryTxts[2].text);
		Debug.Log("level complete popup open: " + game.lvlCompleteScriptRef.gameObject.activeSelf);
	}
}
