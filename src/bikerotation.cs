/*
 * Spins the object 0.5 degrees about its local y axis each frame, so spin speed follows frame
 * rate.
 */
using UnityEngine;

public class bikerotation : MonoBehaviour {
	

	void Update ()
	{
		transform.Rotate (0, .5f, 0);
	}
}
