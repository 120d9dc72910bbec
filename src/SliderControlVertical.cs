using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The download page's tiles: a hundred numbered tiles a tab, made from the tile template.
/// </summary>
public class SliderControlVertical : MonoBehaviour
{
	public static SliderControlVertical mee;
	public GameObject tile;

	void Awake()
	{
		mee = this;
	}

	public void createTiles(int first)
	{
		for (int i = first; i < first + 100; i++)
		{
			AddTile(tile, transform, i.ToString());
		}
	}

	public void clearTiles()
	{
		Clear(transform);
	}

	public static void Clear(Transform row)
	{
		foreach (Transform child in row)
		{
			Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Adds a copy of the tile template to the row, showing the label.
	/// </summary>
	public static void AddTile(GameObject tile, Transform row, string label)
	{
		GameObject copy = Instantiate(tile);
		copy.transform.SetParent(row);
		copy.SetActive(true);
		copy.GetComponentInChildren<Text>().text = label;
	}
}
