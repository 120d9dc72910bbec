/*
 * Obj holds the last-awoken instance; ShowMenu reactivates its object.
 */
using UnityEngine;

public class BS_Menu : MonoBehaviour
{
	public static bool isNextLevelClicked;
	public static BS_Menu Obj;

	void Awake()
	{
		Obj = this;
	}

	public void ShowMenu()
	{
		gameObject.SetActive(true);
	}
}
