using UnityEngine;

/// <summary>
/// Level-complete popup; StarCount is lowered by each failure.
/// </summary>
public class LevelComplte_BikeMaster : MonoBehaviour
{
	public static int StarCount = 3;
	public GameObject[] stars;

	public void Open()
	{
		gameObject.SetActive(true);
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].SetActive(i < StarCount);
		}
	}
}
