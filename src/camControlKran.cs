/*
 * Caches the main camera's GUILayer in Start, and its Update is empty, so the component adds no
 * per-frame behaviour.
 */
using UnityEngine;

public class camControlKran : MonoBehaviour {

	public float dragSpeed=2f;
	private Vector3 dragOrigin;
	private GUILayer gl;

	public static bool canMoveCam;
	Touch touch;
	bool cantMove;

	void Start () 
	{
		gl = Camera.main.GetComponent<GUILayer> ();
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
}
