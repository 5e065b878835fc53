using UnityEngine;

/// <summary>
/// The lives counter on the map: when the player asks for lives with all of them full, it lights
/// its "full" sign instead of opening the lives window.
/// </summary>
public class ReadLifes : MonoBehaviour
{
	public GameObject fullLifesSign;

	public void OnFullLifes()
	{
		fullLifesSign.SetActive(true);
	}
}
