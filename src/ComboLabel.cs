using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The label that shows a chain's size where the chain ended, then vanishes.
/// </summary>
public class ComboLabel : MonoBehaviour
{
	public Text label;
	public float showTime = 1f;

	public void playVanishingLabel(Vector3 position, int value)
	{
		StopAllCoroutines();
		StartCoroutine(vanish(position, value));
	}

	IEnumerator vanish(Vector3 position, int value)
	{
		label.transform.position = position;
		label.text = "x" + value;
		label.gameObject.SetActive(true);
		yield return new WaitForSeconds(showTime);
		label.gameObject.SetActive(false);
	}
}
