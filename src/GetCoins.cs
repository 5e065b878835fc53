using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A coin label: shows the saved balance. The store saves a purchase's coins before it calls
/// addCoins, so addCoins only counts the label up to the new balance.
/// </summary>
public class GetCoins : MonoBehaviour
{
	public float countTime = 0.5f;

	IEnumerator counting;

	Text Label
	{
		get { return GetComponent<Text>(); }
	}

	public void resetText()
	{
		if (counting != null)
		{
			StopCoroutine(counting);
			counting = null;
		}
		Label.text = "" + PlayerPrefs.GetInt("coins");
	}

	public void addCoins(int amount)
	{
		int balance = PlayerPrefs.GetInt("coins");
		if (counting != null)
		{
			StopCoroutine(counting);
		}
		counting = CountUp(balance - amount, balance);
		StartCoroutine(counting);
	}

	IEnumerator CountUp(int from, int to)
	{
		for (float t = 0; t < countTime; t += Time.deltaTime)
		{
			Label.text = "" + (int)Mathf.Lerp(from, to, t / countTime);
			yield return null;
		}
		Label.text = "" + to;
		counting = null;
	}
}
