using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The unlimited-lives timer, on the object named "LifesDirector". The time it ends is saved in
/// PlayerPrefs, so it runs on while the game is closed.
/// </summary>
public class TakeTime : MonoBehaviour
{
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

	// Starts the timer, or extends it so that at least this many seconds are left.
	public void UnlimitedLivesActive(int seconds)
	{
		double end = Now() + Math.Max(seconds, getActualSeconds());
		PlayerPrefs.SetString(endKey, end.ToString(CultureInfo.InvariantCulture));
	}
}
