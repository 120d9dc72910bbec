using UnityEngine;
using System.Collections;

public class capture : MonoBehaviour {
    //used for follow functions to save picture
    //To use this script add this script to building icon you will get picture according to your view.
    ///Then in another script:Sample-->public gameobjecct shotbtn;capture.Mee.CapaturePic();
    //if you take from this script then add iTween files and picture button
    private string Path1;
    public GUITexture[] Photo;

    public Texture2D[] tex=new Texture2D[10] ;
    public static capture Mee;
   static int Count=0;
	public static byte[][] Photosarray = new byte[10][];
	// Use this for initialization
	void Start () {
        Mee = this;
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Only the first two shots are taken, into slots 0 and 1, until Resetcapture.
    /// </summary>
    IEnumerator Capturedata1(bool Snap=false) {

        if (Count < 2)
        {
            print("Count"+Count);
            // The texture is Screen.width/1.75 wide, e.g. 1920 gives 1098, and matches the width
            // of the read rectangle below.
            tex[Count] = new Texture2D(Mathf.CeilToInt(Screen.width / 1.75f), Screen.height, TextureFormat.RGB24, false);
            // ReadPixels must run after rendering ends, otherwise the frame buffer is not yet
            // complete.
            yield return new WaitForEndOfFrame();
            // Reads a band starting a quarter of the way across, at 1/1.05 of the screen height,
            // into the texture origin.
            tex[Count].ReadPixels(new Rect(Screen.width/4, 0, Screen.width/1.75f, Screen.height/1.05f), 0, 0);
            tex[Count].Apply();
            // PNG bytes are kept in a static array so they outlive this scene.
            Photosarray[Count] = tex[Count].EncodeToPNG();
            Count++;

            if (Snap)
            {
                
                
            }
        }
        Debug.Log("Capturedata1>>>>>>>>>>>>>>>>>>>>>>>");
    }



    public void CapaturePic() {
      
        Debug.Log("capture pic>>>>>>>>");
        StartCoroutine(Capturedata1(true));
    }
    public void Resetcapture()
    {
        for (int i = 0; i < Photosarray.Length; i++)
        {
            Photosarray[i] = null;
        }
        Count = 0;
    }
}
