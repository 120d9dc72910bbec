/*
 * Every 5 seconds, starting 1 s after Start, the object is put back at its start point with zero
 * velocity.
 */
using UnityEngine;

public class createcubes : MonoBehaviour {
	Vector3 startpos;
	// Use this for initialization
	void Start () {
	startpos=this.transform.position;
		InvokeRepeating ("create", 1f, 5f);
	}
	 void create()
	{
		this.transform.position=startpos;
		this.GetComponent<Rigidbody>().velocity = Vector3.zero;
	}

}
