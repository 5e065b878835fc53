/*
 * Drives the lives window. Awake hands this controller to the BuyLife component on the same
 * object. Start opens the window and sets up the video-ad button when the "NeedLife" pref is 1,
 * then clears that pref. ShowWindow resets the daily ad flag once three hours have passed, then
 * either opens the window or, when lives are full or unlimited, tells Highligth instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LifeShowGet : MonoBehaviour
{
	public GameObject btnBuyLifes;
	public AudioClip movingSound;
	public Button btnVideoAd;

	// The Highligth of the correct Key
	public ReadLifes Highligth;

	public WindowAnimation LifesWindowAnimation
	{
		get
		{
			return lifesWindowAnimation;
		}
	}

	private WindowAnimation lifesWindowAnimation;

	private BuyLife buyLife;

    private void Awake()
    {
        buyLife = GetComponent<BuyLife>();
        buyLife.LifeWindowController = this;
    }

    void Start()
    {
        if (PlayerPrefs.GetInt("NeedLife")==1)
        {
            ShowWindow();
            activeVideoAd();
            PlayerPrefs.SetInt("NeedLife", 0);
        }

    }

	public void ShowWindow()
	{
		string savedTimeAd = PlayerPrefs.GetString("timeLifeAd");
		double savedSeconds = 0;

		if (savedTimeAd != string.Empty)
		{
			savedSeconds = double.Parse(savedTimeAd);
			// Current time is turned into total seconds from the DateTime tick origin, the unit
			// the saved value is parsed in. Once 10800 seconds (three hours) have passed,
			// "dailyad" is set back to 0, so activeVideoAd enables the ad button again.
			double elapsedTimeAd = new TimeSpan(System.DateTime.Now.Ticks).TotalSeconds - savedSeconds;
			if (elapsedTimeAd >= 10800)
			{
				PlayerPrefs.SetInt("dailyad", 0);

			}
		}

		// The window opens only when fewer than 5 lives remain and unlimited lives are not on. For
		// example, 3 lives opens it, while 5 lives, or any count with Unlimited at 1, goes to the
		// Highligth branch.
		if (PlayerPrefs.GetInt("Lifes") < 5 && PlayerPrefs.GetInt("Unlimited") != 1)
		{
			print("NTER");
			btnBuyLifes.SetActive(true);
			btnBuyLifes.gameObject.GetComponent<Button>().interactable = true;
			Text myText = btnBuyLifes.gameObject.transform.GetChild(0).GetComponent<Text>();
			Color exCol;
			exCol = new Color();

			exCol = myText.color;
			exCol.a = 1f;
			myText.color = exCol;

			// lifesWindowAnimation is assigned only in the catch. On the first call the null field
			// throws, and the catch fetches the WindowAnimation from this object and shows it;
			// later calls use the cached reference.
			try
			{
				lifesWindowAnimation.ShowWindow();
			}
			catch
			{
				lifesWindowAnimation = GetComponent<WindowAnimation>();
				lifesWindowAnimation.ShowWindow();
			}
		}
		else if(Highligth!=null)
		{
            Highligth.OnFullLifes();
		}
	}

	public void activeVideoAd()
	{
		int daily;
		daily = PlayerPrefs.GetInt("dailyad");

		// A "dailyad" value of 0 makes the button interactable with fully opaque label text. Any
		// other value keeps the button visible but disabled, with its label at half alpha.
		if(daily == 0)
		{
			btnVideoAd.gameObject.SetActive(true);
			btnVideoAd.gameObject.GetComponent<Button>().interactable = true;
			Text myText2 = btnVideoAd.gameObject.transform.GetChild(0).GetComponent<Text>();
			Color exCol;
			exCol = new Color();

			exCol = myText2.color;
			exCol.a = 1f;
			myText2.color = exCol;

		}
		else
		{
			btnVideoAd.gameObject.SetActive(true);
			btnVideoAd.gameObject.GetComponent<Button>().interactable = false;
			Text myText2 = btnVideoAd.gameObject.transform.GetChild(0).GetComponent<Text>();
			Color exCol;
			exCol = new Color();

			exCol = myText2.color;
			exCol.a = 0.5f;
			myText2.color = exCol;
		}
	}

}
