// Stand-in for Firebase (Firebase.FirebaseApp) and Firebase Analytics (Firebase.Analytics): the
// dependency check answers Available, and every logged event is printed with its parameters and
// kept in FirebaseAnalytics.Logged for tests to read. Nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
	public enum DependencyStatus { Available, UnavailableOther }

	// The check's result. Its ContinueWith runs the continuation on the next frame of the engine's
	// loop, so what it logs comes in order with the rest (a plain task would run it on a pool
	// thread at any moment).
	public class DependencyCheck : Task<DependencyStatus>
	{
		static readonly List<Action> pending = new List<Action>();

		static DependencyCheck()
		{
			Engine.OnFrame(() =>
			{
				Action[] due = pending.ToArray();
				pending.Clear();
				foreach (Action run in due) run();
			});
			Engine.OnReset(pending.Clear);
		}

		internal DependencyCheck() : base(() => DependencyStatus.Available) { RunSynchronously(); }

		public new Task ContinueWith(Action<Task<DependencyStatus>> continuation)
		{
			TaskCompletionSource<bool> done = new TaskCompletionSource<bool>();
			pending.Add(() =>
			{
				try { continuation(this); done.SetResult(true); }
				catch (Exception e) { Debug.LogException(e); done.SetException(e); }
			});
			return done.Task;
		}
	}

	public class FirebaseApp
	{
		public static DependencyCheck CheckAndFixDependenciesAsync() { return new DependencyCheck(); }
	}
}

namespace Firebase.Analytics
{
	public class Parameter
	{
		public readonly string name;
		public readonly object value;
		public Parameter(string name, string value) { this.name = name; this.value = value; }
		public Parameter(string name, long value) { this.name = name; this.value = value; }
		public Parameter(string name, double value) { this.name = name; this.value = value; }
		public override string ToString() { return name + "=" + Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture); }
	}

	// One logged event: its name and parameters, in the order given.
	public class LoggedEvent
	{
		public readonly string name;
		public readonly Parameter[] parameters;
		public LoggedEvent(string name, Parameter[] parameters) { this.name = name; this.parameters = parameters; }
		public object this[string parameter] { get { return parameters.FirstOrDefault(p => p.name == parameter)?.value; } }
		public override string ToString() { return string.Join(" ", new[] { name }.Concat(parameters.Select(p => p.ToString()))); }
	}

	public static class FirebaseAnalytics
	{
		public const string EventLevelStart = "level_start";
		public const string EventLevelEnd = "level_end";
		public const string EventEcommercePurchase = "ecommerce_purchase";
		public const string EventSpendVirtualCurrency = "spend_virtual_currency";
		public const string ParameterLevel = "level";
		public const string ParameterCurrency = "currency";
		public const string ParameterItemName = "item_name";
		public const string ParameterLocation = "location";
		public const string ParameterValue = "value";
		public const string ParameterVirtualCurrencyName = "virtual_currency_name";
		public const string UserPropertySignUpMethod = "sign_up_method";

		// Every event logged while collection is on, for tests; emptied when the engine is reset.
		public static readonly List<LoggedEvent> Logged = new List<LoggedEvent>();
		public static bool collectionEnabled = true;
		public static string userId;
		public static readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();
		public static TimeSpan minimumSessionDuration, sessionTimeoutDuration;

		static FirebaseAnalytics()
		{
			Engine.OnReset(() => { Logged.Clear(); userProperties.Clear(); userId = null; collectionEnabled = true; });
		}

		public static void LogEvent(string name, params Parameter[] parameters)
		{
			if (!collectionEnabled) return;
			LoggedEvent e = new LoggedEvent(name, parameters ?? new Parameter[0]);
			Logged.Add(e);
			Console.WriteLine("[analytics] " + e);
		}

		public static void SetAnalyticsCollectionEnabled(bool enabled) { collectionEnabled = enabled; }
		public static void SetUserProperty(string name, string property) { userProperties[name] = property; }
		public static void SetUserId(string id) { userId = id; }
		public static void SetMinimumSessionDuration(TimeSpan duration) { minimumSessionDuration = duration; }
		public static void SetSessionTimeoutDuration(TimeSpan duration) { sessionTimeoutDuration = duration; }
	}
}
