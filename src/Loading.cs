using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading screen: a click shows it and loads its scene again, so the screen behind it
/// reflects what changed.
/// </summary>
public class Loading : MonoBehaviour
{
	public string sceneName = "map";

	public void click()
	{
		gameObject.SetActive(true);
		SceneManager.LoadScene(sceneName);
	}
}
