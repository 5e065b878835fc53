using UnityEngine;

/// <summary>
/// A gift box on the map: shown or hidden, and opened or closed through its animator.
/// </summary>
public class GiftBoxController : MonoBehaviour
{
	public GameObject box;
	public Animator animator;

	public void showGift()
	{
		box.SetActive(true);
	}

	public void hideGift()
	{
		box.SetActive(false);
	}

	public void Open()
	{
		animator.SetBool("Open", true);
	}

	public void Close()
	{
		animator.SetBool("Open", false);
	}
}
