/*
 * Counts a label down from 10 once a second, then closes the flash offer through ProductData and
 * hides the window; both components must be on this GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimerOffer : MonoBehaviour {


	public Text timer;
	int time = 10;
	// Use this for initialization
	void Start () {
        timer.text = "" + time;
        timerRunning();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void timerRunning(){
		
		StartCoroutine (waitAsecond ());
	}

	IEnumerator waitAsecond(){

		while (time > 0) {
			yield return new WaitForSeconds (1);
			time--;
			timer.text = "" + time;
		}

		gameObject.GetComponent<ProductData> ().onCloseFlashOffer ();
		gameObject.GetComponent<WindowAnimation> ().HideWindow ();

	}
}
