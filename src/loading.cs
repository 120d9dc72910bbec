using UnityEngine.SceneManagement;

public class loading
{
	/// <summary>
	/// Goes to the scene through the Loading scene.
	/// </summary>
	public static void LoadTheLevel(string scene)
	{
		LoadingCs.nextlevel = scene;
		SceneManager.LoadScene("Loading");
	}
}
