using UnityEngine;

/// <summary>
/// The player's bike; controls are its on-screen driving buttons.
/// </summary>
public class RBike : MonoBehaviour
{
	public static RBike obj;
	public GameObject controls;

	void Awake()
	{
		obj = this;
	}

	public void HideControls()
	{
		controls.SetActive(false);
	}
}
