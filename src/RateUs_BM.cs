/*
 * A popup that activates itself and shows the message it is given.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUs_BM : MonoBehaviour
{
	public Text messageText;

	public void Open(string message)
	{
		gameObject.SetActive(true);
		messageText.text = message;
	}
}
