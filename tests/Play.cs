using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a new save with the scripts' statics as a fresh start of the game has them.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		GameController.levelscores = (int[])GameController.fixedscores.Clone();
		GameController.totalFails = 0;
		LevelComplte_BikeMaster.StarCount = 3;
		SelectWorld_BM.selectedWorld = 1;
		DailyChallangePage_BM.isDailyChalLevelPlaying = false;
		Menu_BikeMaster.IsMultiPlayer = false;
		BackNavController.pageNavigationStr = "";
		soundbtn.IsMute = false;
		Engine.sceneBuilder = Scenes.Build;
		Engine.Open("MainMenu");
		Engine.Run(0.1f);
	}

	// Opens the level selection, chooses the level, then goes through Loading into the level.
	protected static GameController PlayLevel(int level)
	{
		Engine.Find<Menupage>().GotoLevels(true);
		Engine.Frame();
		Engine.Find<LevelSelection_BikeMaster>().SelectLevel(level);
		Engine.Run(0.1f);
		Assert.Equal("InGameNew", Engine.scene);
		return GameController.Instance;
	}
}
