/*
 * Moves an object when Startnow is called, either along a named iTween path or with a short hop up
 * followed by a glide to the world position of Pointmove. In the hop mode a counter limits how
 * many times the sibling trigger found in Start is told to reset after the move finishes.
 */
using UnityEngine;

public class Moveinpath : MonoBehaviour {

	// Use this for initialization
    public GameObject Triggerobj;
    public float Timetofinish=3;
	void Start () {
        // Looks among all children of the parent, so the trigger is usually a sibling.
        if (transform.parent.GetComponentInChildren<Checktriggeraction>())
        {
            Triggerobj = transform.parent.GetComponentInChildren<Checktriggeraction>().gameObject;
        }
	}
    public string Moveposstring = "***********To move multiplepos ";
    public GameObject Pointmove;
    public Vector3[] Movepos;
    public bool Ismove;
    public string Pathstring;
    private int Count;
    public float Heightvalue=2;
    public void Startnow() {
        if (!Ismove)
        {
            iTween.MoveTo(gameObject, iTween.Hash("Path", iTweenPath.GetPath(Pathstring), "time", Timetofinish, "islocal", true, "easetype", iTween.EaseType.linear));
        }
        else
        {
            // Hop mode without a target does nothing.
            if (!Pointmove)
            {
                return;
            }
            Vector3 localPos=transform.localPosition;
            iTween.MoveTo(gameObject, iTween.Hash("y", localPos.y+Heightvalue,"time",0.15, "easetype", "Linear", "islocal", true));

            // Starts after the 0.15 s hop and uses the world position of Pointmove, while the hop
            // is local.
            iTween.MoveTo(gameObject, iTween.Hash("position", Pointmove.transform.position, "time", Timetofinish,"delay",0.15, "easetype", "Linear","islocal",false));
            // Movepos is used only for its length: with 3 entries, only the first two calls
            // schedule a reset, and later moves leave the trigger as it is.
            if (Count < Movepos.Length-1)
            {
                Count++;
                // Fires once the hop and glide have both ended.
                Invoke("Resettrigger", Timetofinish+0.15f);
            }
        }
    }


    void Resettrigger() {
        
        if (Triggerobj)
        {
            Triggerobj.SendMessageUpwards("Reset",SendMessageOptions.DontRequireReceiver);
        }
    }
}
