using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "new cat" reward: shows the cat that was just won or bought, with its name.
/// </summary>
public class CatPickupController : MonoBehaviour
{
	public Text catNameText;

	public void ClaimCat(int catIndex, string catName)
	{
		gameObject.SetActive(true);
		catNameText.text = catName;
	}
}
