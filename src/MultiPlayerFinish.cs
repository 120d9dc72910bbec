using UnityEngine;

/// <summary>
/// Multiplayer result popup, showing the win or the loss panel.
/// </summary>
public class MultiPlayerFinish : MonoBehaviour
{
	public GameObject winPanel, losePanel;

	public void Open(bool isWin)
	{
		gameObject.SetActive(true);
		winPanel.SetActive(isWin);
		losePanel.SetActive(!isWin);
	}
}
