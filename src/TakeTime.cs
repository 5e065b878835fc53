using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The unlimited-lives timer, on the object named "LifesDirector". The time it ends is saved in
/// PlayerPrefs, so it runs on while the game is closed. While "Unlimited" is 1 it shows the
/// unlimited counter in place of the lives counter; when the time is over it sets "Unlimited" back
/// to 0 and shows the lives counter again.
/// </summary>
public class TakeTime : MonoBehaviour
{
	public GameObject lives;
	public GameObject unlimitedLives;

	// The end, in the game's usual stamp: seconds of DateTime.Now.Ticks.
	const string endKey = "timeUnlimitedLives";

	static double Now()
	{
		return new TimeSpan(DateTime.Now.Ticks).TotalSeconds;
	}

	// Seconds of unlimited lives still to run, 0 when there are none.
	public int getActualSeconds()
	{
		if (!PlayerPrefs.HasKey(endKey))
		{
			return 0;
		}
		double left = double.Parse(PlayerPrefs.GetString(endKey), CultureInfo.InvariantCulture) - Now();
		return left > 0 ? (int)Math.Ceiling(left) : 0;
	}

	void Update()
	{
		if (PlayerPrefs.GetInt("Unlimited") != 1)
		{
			return;
		}
		bool running = getActualSeconds() > 0;
		if (!running)
		{
			PlayerPrefs.SetInt("Unlimited", 0);
		}
		lives.SetActive(!running);
		unlimitedLives.SetActive(running);
	}

	// Starts the timer, or extends it so that at least this many seconds are left.
	public void UnlimitedLivesActive(int seconds)
	{
		double end = Now() + Math.Max(seconds, getActualSeconds());
		PlayerPrefs.SetString(endKey, end.ToString(CultureInfo.InvariantCulture));
	}
}
