/*
 * Turns the object to Anglevalue on one local axis after delayvalue seconds when Startnow runs,
 * and can also move it to Xamout on x.
 */
using UnityEngine;

public class Rotatobjectto : MonoBehaviour {

    public float Timetofinish=3;
    public string Axisname = "z";
    public float delayvalue;
    public float Xamout;
    public float Anglevalue;
    public bool MoveX;
	// Use this for initialization
	void Start () {
	
	}
     /// <summary>
     /// Private, so it can only be reached by its name, for example through SendMessage or Invoke.
     /// </summary>
     void Startnow()
    {
        Debug.Log("rotate?? ");
        iTween.RotateTo(gameObject, iTween.Hash(Axisname, Anglevalue, "time", Timetofinish, "delay", delayvalue, "easetype", "Linear", "islocal", true));
        if (MoveX)
        {
            iTween.MoveTo(gameObject, iTween.Hash("x", Xamout));
        }
    }


}
