using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The booster panel of a level window: shows the player's booster counts and marks the arrow
/// booster chosen for the next level.
/// </summary>
public class PowerUpActivation : MonoBehaviour
{
	public Text arrowCount;
	public Text bombCount;
	public Text boxCount;
	public GameObject arrowSelected;

	public void loadItems()
	{
		arrowCount.text = "" + PlayerPrefs.GetInt("NumberArrowPowers");
		bombCount.text = "" + PlayerPrefs.GetInt("NumberBombsPowers");
		boxCount.text = "" + PlayerPrefs.GetInt("NumberBoxesPowers");
	}

	public void ActivarPowerArrow()
	{
		arrowSelected.SetActive(true);
	}
}
