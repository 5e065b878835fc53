using System.Collections;
using UnityEngine;

/// <summary>
/// Shows the map's waiting windows one at a time: the first that the window stack (StackSQL)
/// marks available, by its priority, is opened and marked shown. A row's window value names
/// the object and the method that opens it ("Object.method").
/// </summary>
public class ManagerWindow_v2 : MonoBehaviour
{
	public ShowButtonUI tutorials;

	// When the map opens with a present waiting (MapGifts' Start has set ThereIsStillApresentHere
	// to 0), the full star jar is shown; a tap on it opens the gift through getWindowToShow. This
	// waits a frame, so the map's own tutorial check and MapGifts' Start come first.
	IEnumerator Start()
	{
		yield return null;
		if (PlayerPrefs.GetInt("ThereIsStillApresentHere") == 0)
		{
			PlayerPrefs.SetInt("WinStars", 1);
			tutorials.StartCoroutine(tutorials.showStarJarTutorial());
		}
	}

	public void getWindowToShow()
	{
		string key = StackSQL.nextAvailable();
		if (key == null)
		{
			return;
		}
		StackSQL.NoAvailable(key);
		string[] window = StackSQL.getValues(key)[4].Split('.');
		GameObject target = GameObject.Find(window[0]);
		if (target != null)
		{
			target.SendMessage(window[1]);
		}
	}
}
