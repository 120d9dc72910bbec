using UnityEngine;

/// <summary>
/// The level's collectable stars; starCount is how many were collected.
/// </summary>
public class StarsManager : MonoBehaviour
{
	public static StarsManager _instance;
	public static int starCount;
	public Transform[] Stars;

	void Awake()
	{
		_instance = this;
	}
}
