using UnityEngine;

/// <summary>
/// Slides the user-level panels in and out of view. They stay active, because UserlvlBtns finds
/// their buttons by name in the same click.
/// </summary>
public class SyroVo : MonoBehaviour
{
	public static bool InUserlvlActive;
	static SyroVo mee;
	public GameObject userlvl, menu, downloadlvl, createlvl;

	void Awake()
	{
		mee = this;
	}

	public static void userlvlUp()
	{
		InUserlvlActive = true;
		Slide(mee.userlvl, true);
	}

	public static void userlvlDown()
	{
		InUserlvlActive = false;
		Slide(mee.userlvl, false);
	}

	public static void MenuUp()
	{
		Slide(mee.menu, true);
	}

	public static void DownloadlvlUp()
	{
		Slide(mee.downloadlvl, true);
	}

	public static void CreatelvlUp()
	{
		Slide(mee.createlvl, true);
	}

	// In view at x 0, out of view at x 2, in screen widths.
	static void Slide(GameObject panel, bool inView)
	{
		iTween.MoveTo(panel, iTween.Hash("x", inView ? 0 : 2, "time", .5f, "easetype", iTween.EaseType.easeOutSine));
	}
}
