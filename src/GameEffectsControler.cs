using UnityEngine;

/// <summary>
/// Holds the effect prefabs; particleSystems[0] is the level-complete celebration.
/// </summary>
public class GameEffectsControler : MonoBehaviour
{
	public static GameEffectsControler instance;
	public GameObject[] particleSystems;

	void Awake()
	{
		instance = this;
	}
}
