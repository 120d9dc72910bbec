using UnityEngine;

/// <summary>
/// The finish line: the bike entering its trigger completes the level here.
/// </summary>
public class FinishSetup : MonoBehaviour
{
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.GetComponent<RBike>())
		{
			GameController.NotifyLevelComplete(transform.position);
		}
	}
}
