using UnityEngine;

public class Ping : MonoBehaviour {

	// Use this for initialization
    public string Axisname = "y";
    public float Value = 1;
    public float Timetofinish=1;
	void Start () {
        // Moves one local axis, named by Axisname, to Value and back forever; "Looptype" is passed
        // as the key spelling as written.
        iTween.MoveTo(gameObject, iTween.Hash(Axisname, Value, "time", Timetofinish,"easetype",iTween.EaseType.easeOutSine,"islocal",true,"Looptype",iTween.LoopType.pingPong));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
