/*
 * Turns an object about one axis, either spinning continuously by Value when Isrotate is set, or
 * swinging back and forth between plus and minus Value. The swing works through Rotate1 and
 * Rotate2 scheduling each other, each one Timetofinish plus 0.25 s after the other, with no stop.
 */
using UnityEngine;

public class Rotateobj : MonoBehaviour {



    public bool Isrotate;
    public float Timetofinish;
    public float Value;
    public string Loopis = "**********Loopalways**********";
    public string Axisname = "Z";
    public string Loopis2 = "***********Rotatealwyas******";

	// Use this for initialization
	void Start () {
        if (Isrotate)
        {
            iTween.RotateBy(gameObject, iTween.Hash(Axisname, Value, "time", Timetofinish, "easetype", "Linear", "islocal", true, "loopType", iTween.LoopType.loop));
        }
        else
        {
            Rotate1();
        }
	}
    void Rotate1() {
        iTween.RotateTo(gameObject, iTween.Hash(Axisname, Value, "time", Timetofinish, "easetype", "Linear", "islocal", true, "loopType", iTween.LoopType.pingPong));
        // The extra 0.25 s makes each turn finish before the opposite one starts.
        Invoke("Rotate2",Timetofinish+0.25f);
    }

    void Rotate2()
    {
        iTween.RotateTo(gameObject, iTween.Hash(Axisname, -Value, "time", Timetofinish, "easetype", "Linear", "islocal", true, "loopType", iTween.LoopType.pingPong));
        Invoke("Rotate1", Timetofinish + 0.25f);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
