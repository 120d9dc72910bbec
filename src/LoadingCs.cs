using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Loading scene's script: loads nextlevel.
/// </summary>
public class LoadingCs : MonoBehaviour
{
	public static string nextlevel;

	void Start()
	{
		SceneManager.LoadScene(nextlevel);
	}
}
