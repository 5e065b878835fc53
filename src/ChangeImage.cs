using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Swaps its image for the "got it" one once it is switched on (when a reward lands on it).
/// </summary>
public class ChangeImage : MonoBehaviour
{
	public Image image;
	public Sprite newSprite;

	void OnEnable()
	{
		image.sprite = newSprite;
	}
}
