using UnityEngine;

public class AllMenuController_BikeMaster : MonoBehaviour
{
	/// <summary>
	/// The page the main menu opens at; reset once used.
	/// </summary>
	public static int startwithPage;
	public Menu_BikeMaster menu;

	void Start()
	{
		menu.Open(startwithPage);
		startwithPage = 0;
	}
}
