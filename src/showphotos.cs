using UnityEngine;
using UnityEngine.UI;

public class showphotos : MonoBehaviour {
    //used to show pictures we took record
    Texture2D[] Textures = new Texture2D[10];
    Sprite Spr1, Spr2, Spr3;
    public Image[] Image = new Image[10];
   
	void Start () {
	
	}
	

    public void ShowImage() {
        // Reads only slot 0; with no shot stored there is nothing to show.
        if (capture.Photosarray[0] == null)
            return;
        // The size given here is replaced by LoadImage with the PNG's own size.
        Textures[0] = new Texture2D(Screen.width, Screen.height);
        Textures[0].LoadImage(capture.Photosarray[0]);
        // The sprite covers only the lower-left half-screen area, which must fit within the loaded
        // image.
        Spr1 = Sprite.Create(Textures[0], new Rect(0, 0, Screen.width/2, Screen.height/2), new Vector2(0, 0));
        Image[0].overrideSprite = Spr1;
        // Clears every stored shot, so a second ShowImage call has no data to show.
        capture.Mee.Resetcapture();
    }
}
