using UnityEngine;

/// <summary>
/// Named keys over PlayerPrefs; levelsUnlocked and totalCoinsHave are the same stores that level
/// selection, bike selection and the menu read.
/// </summary>
public class PlayerPrefManager
{
	public const string totalScore = "TotalScore";
	public const string levelsUnlocked = "LevelsUnlocked";
	public const string levels_Wb_Unlocked = "Levels_Wb_Unlocked";
	public const string totalCoinsHave = "TotalMoney";

	public static int getIntVal(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(key, defaultValue);
	}

	public static void setIntVal(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}
}
