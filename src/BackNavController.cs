using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key: raises backfunctionEvent and takes the newest page off the navigation record.
/// </summary>
public class BackNavController : MonoBehaviour
{
	public static BackNavController Instance;
	public delegate void backFunction();
	public static event backFunction backfunctionEvent;
	public static string pageNavigationStr = "";
	static List<GameObject> pages = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	public void Checklist(GameObject page)
	{
		pages.Add(page);
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape) && backfunctionEvent != null)
		{
			backfunctionEvent();
			if (pages.Count > 0)
			{
				pageNavigationStr = pageNavigationStr.Replace("_" + pages[pages.Count - 1].name, string.Empty);
				pages.RemoveAt(pages.Count - 1);
			}
		}
	}
}
