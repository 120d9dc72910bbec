using UnityEngine;

/// <summary>
/// The row of levels made in the editor: "CreatedLevels" counts them, "CreatedLevel1".. name them.
/// </summary>
public class SlidercreatelvlControlHorizontal : MonoBehaviour
{
	public static SlidercreatelvlControlHorizontal mee;
	public GameObject tile;

	void Awake()
	{
		mee = this;
	}

	public void setCreatedItems()
	{
		SliderControlVertical.Clear(transform);
		for (int i = 1; i <= PlayerPrefs.GetInt("CreatedLevels"); i++)
		{
			SliderControlVertical.AddTile(tile, transform, PlayerPrefs.GetString("CreatedLevel" + i));
		}
	}
}
