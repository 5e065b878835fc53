// Stand-in for the Android local notifications plugin (LocalNotificationAndroid): a device
// service, so nothing is scheduled with the system. Each notification is printed and kept in
// Scheduled, in the order sent, for tests to read. (On a device a later one with the same id
// replaces the earlier.)
using System;
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotificationAndroid
{
	public enum NotificationExecuteMode { Inexact }

	public class Notification
	{
		public int id;
		public long delaySeconds;
		public string title, message;
		public override string ToString() { return "#" + id + " in " + delaySeconds + "s \"" + title + "\": " + message; }
	}

	public static readonly List<Notification> Scheduled = new List<Notification>();

	static LocalNotificationAndroid() { Engine.OnReset(Scheduled.Clear); }

	public static void SendNotification(int id, long delaySeconds, string title, string message, Color32 bgColor,
		bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		Notification n = new Notification { id = id, delaySeconds = delaySeconds, title = title, message = message };
		Scheduled.Add(n);
		Console.WriteLine("[notification] " + n);
	}
}
