/*
 * Shows a promo's remaining time on a label, working from a start time kept in PlayerPrefs under
 * timeActPromo plus the promo number.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class TimerBtn : MonoBehaviour {

	public Text textoTime;
	double secondsBeforePause;
	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	}

	public void saveTime(int promo_id){

		long ticks = DateTime.Now.Ticks;
		TimeSpan ts = new TimeSpan (ticks);
		secondsBeforePause = ts.TotalSeconds;
		PlayerPrefs.SetString ("timeActPromo"+promo_id, "" + ts.TotalSeconds);

	}

	public void setTime(int promo_id){

		long ticks = DateTime.Now.Ticks;
		TimeSpan ts = new TimeSpan (ticks);
		string dateTimeString = PlayerPrefs.GetString ("timeActPromo"+promo_id);
		double myTs = double.Parse(dateTimeString);
		int time_passed = (int)(ts.TotalSeconds - myTs);
		// 518400 seconds is six days; within that span the label shows the whole days left until
		// day six, plus 2: 0 seconds passed shows 8, and 5.5 days passed shows 2.
		if (time_passed <= 518400) {
			int days = (518400 - time_passed) / 86400;
			textoTime.text = GameControll.instance.dataBase.getGUI_Text ("eventReminder") +" "+(days+2)+" "+GameControll.instance.dataBase.getGUI_Text ("days");
		}else if (time_passed <= 604800) {
			// From six to seven days it shows whole hours left until day seven: 6.5 days passed
			// gives 43200 / 3600 = 12.
			int hours = (604800 - time_passed) / 3600;
			textoTime.text = GameControll.instance.dataBase.getGUI_Text ("eventReminder") +" "+hours+" "+GameControll.instance.dataBase.getInGameText ("hr");
		} else {
			// After seven days the component is disabled and the label keeps its last text.
			this.enabled = false;
		}
	}

}
