using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives the player's presents and keeps the coin label up to date.
/// </summary>
public class GiftsManager : MonoBehaviour
{
	public static GiftsManager Instance;

	public Text coinsText;

	void Awake()
	{
		Instance = this;
	}
}
