/*
 * Retextures a fixed set of objects to match the world stored in SelectWorld_BM.selectedWorld, and
 * it does so once at start. Other code can call it again through the static mee.
 */
using UnityEngine;

public class changeTexture : MonoBehaviour {

	public GameObject[] changeAllTextures;

	public static changeTexture mee;
	// Use this for initialization
	void Start () {
		mee = this;
		changeMyTexture ();
	}
	public void changeMyTexture(){
		print ("SelectWorld_BM.selectedWorld:::::::::::::::"+ SelectWorld_BM.selectedWorld);
		// Each object gets WorldTexture_N from Resources for a selectedWorld of 1 to 5, and any
		// other value leaves its texture as it was. Reading Renderer.material gives each object
		// its own material instance.
		foreach(GameObject gameobject in changeAllTextures){
			if(SelectWorld_BM.selectedWorld == 1){
				gameobject.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_1") as Texture2D;
			}
			else if(SelectWorld_BM.selectedWorld == 2){
				gameobject.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_2") as Texture2D;
			}
			else if(SelectWorld_BM.selectedWorld == 3){
				gameobject.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_3") as Texture2D;
			}
			else if(SelectWorld_BM.selectedWorld == 4){
				gameobject.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_4") as Texture2D;
			}
			else if(SelectWorld_BM.selectedWorld == 5){
				gameobject.GetComponent<Renderer>().material.mainTexture=Resources.Load("WorldTexture_5") as Texture2D;
			}
			
		}
	}
}
