using UnityEngine;

/// <summary>
/// Starts the obstacles under its parent the first time the bike enters; Reset arms it again.
/// </summary>
public class Checktriggeraction : MonoBehaviour
{
	bool triggered;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (!triggered && other.GetComponent<RBike>())
		{
			triggered = true;
			transform.parent.gameObject.BroadcastMessage("Startnow", SendMessageOptions.DontRequireReceiver);
		}
	}

	void Reset()
	{
		triggered = false;
	}
}
