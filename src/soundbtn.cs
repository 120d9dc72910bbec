/*
 * Toggles music through SoundManager, with the static IsMute shared by every instance of this
 * button. A click flips the flag and applies it. OnEnable re-applies the flag, so a button shown
 * later matches the current state.
 */
using UnityEngine;
using UnityEngine.UI;
public class soundbtn : MonoBehaviour {
	public static bool IsMute = false ;
	public Image thisImage;
	public Sprite muteTex;
	public Sprite unMuteTex;
	public void OnClick()
	{
		IsMute = ! IsMute;
		
		updateSoundsStatus ();
	
	}

	void OnEnable()
	{
		updateSoundsStatus ();
	}
	
	void updateSoundsStatus()
	{
		if(IsMute)
		{
			SoundManager.obj.DisableMusic();
			// overrideSprite swaps the image without changing its assigned sprite.
			thisImage.overrideSprite = muteTex;
		}
		else
		{
			SoundManager.obj.EnableMusic();
			thisImage.overrideSprite = unMuteTex;
		}
	}
}
