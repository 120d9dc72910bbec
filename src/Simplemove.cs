/*
 * Moves the object along one local axis to Valuetomove when Startnow is called.
 */
using UnityEngine;

public class Simplemove : MonoBehaviour {
	// Use this for initialization
	public string Axisname = "x";
	public float Valuetomove;
	public float timetofinish = 1;
	public float delayvalue;
	void Start () {

	
	}
	public void Startnow()
	{
		
		// The target is an absolute local coordinate, not an offset.
		iTween.MoveTo (gameObject, iTween.Hash (Axisname, Valuetomove, "time",timetofinish,"delay",delayvalue,"islocal",true));
	}
}
