/*
 * Alternates two signs every five seconds. Start hides both signs and launches a loop that shows
 * the DLC sign first, then the endless sign, flipping isDlcActive on each turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class LastWorldSignal : MonoBehaviour
{
	[SerializeField] GameObject EndlessSign,DlcSign;
	public bool isDlcActive;

	// Use this for initialization
	void Start ()
	{
		isDlcActive = false;
		EndlessSign.SetActive(false);
		DlcSign.SetActive(false);
		StartCoroutine(ChangeSign());
	}

	private void OnDestroy()
	{
		StopCoroutine(ChangeSign());
	}

	IEnumerator ChangeSign()
	{
		while (true)
		{
			if (!isDlcActive)
			{
				EndlessSign.SetActive(false);
				DlcSign.SetActive(true);
				isDlcActive = true;
			}
			else
			{
				DlcSign.SetActive(false);
				EndlessSign.SetActive(true);
				isDlcActive = false;
			}
			yield return new WaitForSeconds(5);
		}
	}
}
