using UnityEngine;

/// <summary>
/// The button handler does nothing yet; clicks have no effect.
/// </summary>
public class WatchVideoForCoins : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}

	public void WatchVideoForCoinsBtn()
	{
	}

}
