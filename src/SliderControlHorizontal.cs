using UnityEngine;

/// <summary>
/// The row of downloaded levels: "DownloadedLevels" counts them, "DownloadedLevel1".. name them.
/// </summary>
public class SliderControlHorizontal : MonoBehaviour
{
	public static SliderControlHorizontal mee;
	public GameObject tile;

	void Awake()
	{
		mee = this;
	}

	public void setDownloadedItems()
	{
		SliderControlVertical.Clear(transform);
		for (int i = 1; i <= PlayerPrefs.GetInt("DownloadedLevels"); i++)
		{
			SliderControlVertical.AddTile(tile, transform, PlayerPrefs.GetString("DownloadedLevel" + i));
		}
	}
}
