using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's marker on the map's path of levels: it stands at the furthest level reached, and
/// its click opens the level window for that level, with the player's booster counts.
/// </summary>
public class MoveOnPath : MonoBehaviour
{
	public Text levelLabel;
	public WindowAnimation levelWindow;
	public Text levelWindowText;

	void Start()
	{
		levelLabel.text = "" + SqlQuery.getMaxLevel();
	}

	public void ShowWindow()
	{
		levelWindowText.text = "" + SqlQuery.getMaxLevel();
		levelWindow.GetComponentInChildren<PowerUpActivation>(true).loadItems();
		levelWindow.ShowWindow();
	}
}
