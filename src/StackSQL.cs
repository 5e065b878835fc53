using System.Collections.Generic;
using Microsoft.Data.Sqlite;

/// <summary>
/// The window stack in the local database: per window key, whether that window is waiting to
/// be shown, and its row of values (id, name, available, priority, window, level).
/// </summary>
public static class StackSQL
{
	public static void YesAvailable(string key) { SetAvailable(key, 1); }

	public static void NoAvailable(string key) { SetAvailable(key, 0); }

	static void SetAvailable(string key, int available)
	{
		SqlQuery.Execute("UPDATE StackWindows SET available = $0 WHERE name = $1", available, key);
	}

	public static List<string> getValues(string key)
	{
		List<string> values = new List<string>();
		using (SqliteConnection connection = SqlQuery.Open())
		using (SqliteCommand command = SqlQuery.Command(connection, "SELECT id, name, available, priority, window, level FROM StackWindows WHERE name = $0", key))
		using (SqliteDataReader reader = command.ExecuteReader())
		{
			if (reader.Read())
			{
				for (int i = 0; i < reader.FieldCount; i++) values.Add(reader.GetValue(i).ToString());
			}
		}
		return values;
	}

	/// <summary>The name of the waiting window that comes first, or null when none waits.</summary>
	public static string nextAvailable()
	{
		return (string)SqlQuery.Scalar("SELECT name FROM StackWindows WHERE available = 1 ORDER BY priority LIMIT 1");
	}
}
