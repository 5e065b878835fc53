/*
 * Shows the store's promo entries whose PlayerPrefs flags are on, and drives their countdown
 * labels through the TimerBtn component on each promo object. Start shows the entries.
 * saveTimePromo records a promo's start time and refreshes its label, and setTimersPromos
 * refreshes the labels of the shown promos later. setPromosSeason turns on the master promo flag.
 */
using UnityEngine;

public class SetPromos : MonoBehaviour {

	public GameObject promo1;
	public GameObject promo2;
	public GameObject promo3;
	public GameObject promo4;
	public GameObject promoSeason1;
	public GameObject promoSeason2;
	public GameObject contentPromos;
	public GameObject roulettePack;
	public GameObject rouletteSeparator;
	public GameObject dlcPack;
	public GameObject dlcSeparator;

	// Use this for initialization
	void Start () {
		setPromos ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setPromos(){
		// The container opens only when the master flag equals 1; objects are switched on here but
		// never switched off.
		if (PlayerPrefs.HasKey ("promo") && PlayerPrefs.GetInt ("promo") == 1) {
			contentPromos.SetActive (true);
			if (PlayerPrefs.GetInt ("promo1") == 1) {
				promo1.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("promo2") == 1) {
				promo2.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("promo3") == 1) {
				promo3.SetActive (true);
			}
			if (PlayerPrefs.GetInt ("promo4") == 1) {
				promo4.SetActive (true);
			}
		}
	}

	//save the activation time of specific promo reward
	public void saveTimePromo(int prom){
		switch (prom) {
		case 1:
			// Saving must come first, because setTime reads the timeActPromo value that saveTime
			// writes; a number outside 1 to 4 does nothing.
			promo1.GetComponent<TimerBtn> ().saveTime (1);
			promo1.GetComponent<TimerBtn> ().setTime (1);
			break;
		case 2:
			promo2.GetComponent<TimerBtn> ().saveTime (2);
			promo2.GetComponent<TimerBtn> ().setTime (2);

			break;
		case 3:
			promo3.GetComponent<TimerBtn> ().saveTime (3);
			promo3.GetComponent<TimerBtn> ().setTime (3);
			break;
		case 4:
			promo4.GetComponent<TimerBtn> ().saveTime (4);
			promo4.GetComponent<TimerBtn> ().setTime (4);
			break;
		}
	}

	//put the time in the Ui
	public void setTimersPromos(){
		// Each promo's flag is tested against 1, as in setPromos.
		if (PlayerPrefs.HasKey ("promo") && PlayerPrefs.GetInt ("promo") == 1) {
			// TimerBtn.setTime parses the saved time, so a shown promo needs a time from
			// saveTimePromo first; with none, it parses an empty string and throws.
			if (PlayerPrefs.GetInt ("promo1") == 1) {
				promo1.GetComponent<TimerBtn> ().setTime (1);
			}
			if (PlayerPrefs.GetInt ("promo2") == 1) {
				promo2.GetComponent<TimerBtn> ().setTime (2);
			}
			if (PlayerPrefs.GetInt ("promo3") == 1) {
				promo3.GetComponent<TimerBtn> ().setTime (3);
			}
			if (PlayerPrefs.GetInt ("promo4") == 1) {
				promo4.GetComponent<TimerBtn> ().setTime (4);
			}


		}
	}

	public void setPromosSeason(){
		// Sets only the master flag; promo1 to promo4 keep their values, and the next setPromos
		// call opens the container.
		PlayerPrefs.SetInt ("promo", 1);

		promoSeason1.SetActive (true);
		promoSeason2.SetActive (true);

	}

}
