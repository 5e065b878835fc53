using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The coin of the prize pop-up: its look (one sprite per coin pack), its shrink time, and the
/// trail and shards of a coin in flight.
/// </summary>
public class PickupCoinAnimation : CurveAnimation
{
	public Image coinImage;
	public Sprite[] coinSprites;
	public float scaleDuration = 0.5f;
	public GameObject trail;
	public GameObject shards;

	public void ChangeSprite(int index)
	{
		coinImage.sprite = coinSprites[index];
	}
}
