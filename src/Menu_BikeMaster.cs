using UnityEngine;

public class Menu_BikeMaster : MonoBehaviour
{
	public static bool IsMultiPlayer;
	public GameObject[] pages;

	/// <summary>
	/// Shows the given page and hides the others.
	/// </summary>
	public void Open(int page)
	{
		for (int i = 0; i < pages.Length; i++)
		{
			pages[i].SetActive(i == page);
		}
	}
}
