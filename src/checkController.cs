/*
 * Clears the shared static selection whenever an instance starts.
 */
using UnityEngine;

public class checkController : MonoBehaviour {

	public static GameObject gameObjectSelected;


	void Start () 
	{
		gameObjectSelected=null;
	}

}
