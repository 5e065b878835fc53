/*
 * Shows a timed special event and its reminder. Each entry point first calls resetEvento, which
 * clears the event's saved flags and tables once, while the "Evento2" key is absent. Start shows a
 * day counter while the fixed window is open and the player is at level 24 or above.
 * ShowSpecialEventWindow and ShowSpecialEventWindow2 scale their windows in during their own fixed
 * windows, using 0.8 on screens at least 2436 by 1125 in either orientation and 1 on the others.
 * The close methods record the window as seen so it is not shown again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ShowEvent : MonoBehaviour {

	public GameObject windowEvent;
	public GameObject windowEvent2;
	public GameObject blockPanel;
	public GameObject fTimer;
	public Text TimerText;
	public Text urlString;
	public Text textoReminder;

	public GameObject tabMenu;

	private string arguments = string.Empty;

	// Use this for initialization
	public void Start () {
		DateTime EventEnds = new DateTime(2018, 9, 16, 12, 0, 0);
		DateTime EventStart = new DateTime(2018, 9, 6, 12, 0, 0);

	  resetEvento();

		if (DateTime.Now >= EventStart && DateTime.Now <= EventEnds && SqlQuery.getMaxLevel()>=24) {
			PlayerPrefs.SetInt("EventoActivo", 1);
			fTimer.SetActive(true);
			// Only the day-of-month values are subtracted; one is added for display, so the last
			// day shows 1.
			int days = EventEnds.Day - DateTime.Now.Day;
			Debug.Log("DAYS SE " + days);
			TimerText.text = ""+(days+1)+" "+GameControll.instance.dataBase.getGUI_Text("diasEvento");

		} else {
			if (fTimer != null) {
				fTimer.SetActive (false);
			}
		}
	}

	public  void ShowSpecialEventWindow()
	{
		DateTime EventStart = new DateTime(2018, 8, 30, 12, 0, 0);
		DateTime EventEnds = new DateTime(2018, 9, 3, 12, 0, 0);

	  resetEvento();

		int days = EventEnds.Day - DateTime.Now.Day;

		// Shows only while EventoVisto is 0, which closeWindow sets to 1.
		if (DateTime.Now >= EventStart && DateTime.Now <= EventEnds && PlayerPrefs.GetInt("EventoVisto")==0)
		{
			blockPanel.SetActive(true);
			tabMenu.GetComponent<ChangeOrder>().openWindow();

			// Ask about the resolution

			Resolution resolution = Screen.currentResolution;

			// IPHONE - X

			if ((resolution.width >= 2436 && resolution.height >= 1125) || (resolution.width >= 1125 && resolution.height >= 2436)) {
				Debug.Log ("ITS AN IPHONE!");
				iTween.ScaleTo(windowEvent, new Vector3(.8f, .8f, .8f), 0.7f);

			// Not Iphone X Device
			} else {
				iTween.ScaleTo(windowEvent, new Vector3(1f, 1f, 1f), 0.7f);
			}
				
		}
	}

	public  void ShowSpecialEventWindow2()
	{
		DateTime EventStart2 = new DateTime(2018, 9, 2, 12, 0, 0);
		DateTime EventEnds2 = new DateTime(2018, 9, 3, 12, 0, 0);

	  resetEvento();

		int days = EventEnds2.Day - DateTime.Now.Day;

		if (DateTime.Now >= EventStart2 && DateTime.Now <= EventEnds2)
		{
			textoReminder.text = GameControll.instance.dataBase.getGUI_Text("eventReminder") + " " + (days+1) + " " + GameControll.instance.dataBase.getGUI_Text("days");
			// Besides the time window, the reminder pops up only if not yet dismissed and at most
			// two days remain by the day count.
			if (PlayerPrefs.GetInt("EventoVisto2")==0 && days <=2) {
				textoReminder.text = GameControll.instance.dataBase.getGUI_Text("eventReminder") + " " + (days+1) + " " + GameControll.instance.dataBase.getGUI_Text("days");
				blockPanel.SetActive (true);
				tabMenu.GetComponent<ChangeOrder> ().openWindow ();

				// ask about the resolution
				Resolution resolution = Screen.currentResolution;

				// IPHONE - X

				if ((resolution.width >= 2436 && resolution.height >= 1125) || (resolution.width >= 1125 && resolution.height >= 2436)) {
					Debug.Log ("ITS AN IPHONE!");
					iTween.ScaleTo (windowEvent2, new Vector3 (.8f, .8f, .8f), 0.7f);

					// Not Iphone X Device
				} else {
					iTween.ScaleTo (windowEvent2, new Vector3 (1f, 1f, 1f), 0.7f);
				}
			}
		}
	}


	public void resetEvento() {
		// The key is written at the end, so this reset runs once and later calls do nothing.
		if (!PlayerPrefs.HasKey("Evento"+2) )
		{
			PlayerPrefs.DeleteKey("EventoVisto");
			PlayerPrefs.DeleteKey("EventoVisto2");
			PlayerPrefs.DeleteKey("EventoActivo");
			PlayerPrefs.SetInt("Gift1Claimed",0);
			PlayerPrefs.SetInt("Gift2Claimed",0);
			SqlQuery.clearDBSE();
			PlayerPrefs.SetString ("Evento" +2, "activo");

		}
	}

	public void closeWindow() {
		StackSQL.NoAvailable("SE_win");
		tabMenu.GetComponent<ChangeOrder>().closeWindow();
		// Marks the window as seen so ShowSpecialEventWindow skips it from now on.
		PlayerPrefs.SetInt("EventoVisto", 1);
		blockPanel.SetActive(false);
		iTween.ScaleTo(windowEvent, new Vector3(0.0f, 0.0f, 0.0f), 0.7f);
	}
	public void closeWindowReminder() {
		StackSQL.NoAvailable("SE_win2");
		tabMenu.GetComponent<ChangeOrder>().closeWindow();
		PlayerPrefs.SetInt("EventoVisto2", 1);
		blockPanel.SetActive(false);
		iTween.ScaleTo(windowEvent2, new Vector3(0.0f, 0.0f, 0.0f), 0.7f);
	}

	// Update is called once per frame
	void Update () {

	}
}
