using System;
using System.Linq;
using Firebase.Analytics;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class StoreTests : GameTest
	{
		static LocalNotificationAndroid.Notification[] Reminders() { return LocalNotificationAndroid.Scheduled.ToArray(); }

		static string[] Texts(string key, int n) { return Enumerable.Range(1, n).Select(i => Txt(key + i)).ToArray(); }

		// Whole hours from now to the given hour of the day, as the reminders count them.
		static long HoursTo(int hour, int now) { return (hour - now + 24) % 24 * 3600; }

		[Fact]
		public void TutorialStepReachesFirebaseOnceItsCheckIsDone()
		{
			Run("load map", "wait 0.1", "tap GameControll.GA_tutorial 4 2");
			Assert.Equal("test_analytics", FirebaseAnalytics.userId);
			LoggedEvent e = FirebaseAnalytics.Logged.Last();
			Assert.Equal("Tutorial", e.name);
			Assert.Equal("4", e["TutorialID"]);
			Assert.Equal("4_2", e["TutorialName"]);
		}

		[Fact]
		public void FirstStartSchedulesTheDailyAndInstallReminders()
		{
			int before = DateTime.Now.Hour;
			Run("load map");
			int after = DateTime.Now.Hour;
			var sent = Reminders();
			Assert.Equal(5, sent.Length);
			Assert.Contains(sent[0].message, Texts("dailyNotif", 3));
			Assert.Contains(sent[0].delaySeconds, new[] { HoursTo(10, before), HoursTo(10, after) });
			Assert.Contains(sent[1].message, Texts("rndNotif", 4));
			Assert.Contains(sent[1].delaySeconds, new[] { HoursTo(19, before), HoursTo(19, after) });
			Assert.Equal(new[] { Txt("notif24"), Txt("notif48"), Txt("notif288") }, sent.Skip(2).Select(n => n.message));
			Assert.Equal(new long[] { 86400, 172800, 259200 }, sent.Skip(2).Select(n => n.delaySeconds));
		}

		[Fact]
		public void SecondStartTheSameDaySchedulesNoCopy()
		{
			Run("load map");
			LocalNotificationAndroid.Scheduled.Clear();
			Run("load map");
			// In the 19 o'clock hour the evening reminder is sent on every start (its delay is 0).
			if (DateTime.Now.Hour == 19) Assert.Equal(new long[] { 0 }, Reminders().Select(n => n.delaySeconds));
			else Assert.Empty(Reminders());
		}

		[Fact]
		public void JapaneseSystemGetsOnlyTheInstallReminders()
		{
			Application.systemLanguage = SystemLanguage.Japanese;
			try { Run("load map"); }
			finally { Application.systemLanguage = SystemLanguage.English; }
			Assert.Equal(new long[] { 86400, 172800, 259200 }, Reminders().Select(n => n.delaySeconds));
			Assert.False(PlayerPrefs.HasKey("NotifRew"));
		}

		[Fact]
		public void DailyRemindersComeBackADayLaterButInstallOnesDoNot()
		{
			Run("load map");
			string yesterday = "" + DateTime.Now.AddDays(-1).Ticks;
			PlayerPrefs.SetString("dateRew", yesterday);
			PlayerPrefs.SetString("date7", yesterday);
			LocalNotificationAndroid.Scheduled.Clear();
			Run("load map");
			var sent = Reminders();
			Assert.Equal(2, sent.Length);
			Assert.Contains(sent[0].message, Texts("dailyNotif", 3));
			Assert.Contains(sent[1].message, Texts("rndNotif", 4));
		}
	}
}
