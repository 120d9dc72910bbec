using UnityEngine;

public class StoreManager
{
	/// <summary>
	/// Pays coins into the wallet, "TotalMoney".
	/// </summary>
	public static void AddCoins(int coins, bool showPopup)
	{
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalCoinsHave, PlayerPrefManager.getIntVal(PlayerPrefManager.totalCoinsHave, 0) + coins);
	}
}
