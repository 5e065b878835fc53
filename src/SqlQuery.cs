using System;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

/// <summary>
/// The game's local database: a SQLite file in the data folder, created from the schema shipped
/// in Resources/schema.sql. It keeps the levels passed on the main and the DLC map and the
/// special event's levels.
/// </summary>
public static class SqlQuery
{
	static string createdAt;

	public static SqliteConnection Open()
	{
		string file = Path.Combine(Application.persistentDataPath, "game.db");
		SqliteConnection connection = new SqliteConnection("Data Source=" + file);
		connection.Open();
		if (createdAt != file || !File.Exists(file))
		{
			Execute(connection, File.ReadAllText(DataBase.ResourcePath("schema.sql")));
			createdAt = file;
		}
		return connection;
	}

	public static object Scalar(string sql, params object[] values)
	{
		using (SqliteConnection connection = Open())
		using (SqliteCommand command = Command(connection, sql, values))
		{
			return command.ExecuteScalar();
		}
	}

	public static int Execute(string sql, params object[] values)
	{
		using (SqliteConnection connection = Open())
		{
			return Execute(connection, sql, values);
		}
	}

	static int Execute(SqliteConnection connection, string sql, params object[] values)
	{
		using (SqliteCommand command = Command(connection, sql, values))
		{
			return command.ExecuteNonQuery();
		}
	}

	// Values are bound as parameters $0, $1... in the order given.
	public static SqliteCommand Command(SqliteConnection connection, string sql, params object[] values)
	{
		SqliteCommand command = connection.CreateCommand();
		command.CommandText = sql;
		for (int i = 0; i < values.Length; i++) command.Parameters.AddWithValue("$" + i, values[i]);
		return command;
	}

	/// <summary>The furthest level reached on the main map: the one after the last passed.</summary>
	public static int getMaxLevel() { return MaxLevel(0); }

	/// <summary>The furthest level reached on the DLC map.</summary>
	public static int getMaxLevelDLC() { return MaxLevel(1); }

	static int MaxLevel(int dlc)
	{
		return Convert.ToInt32(Scalar("SELECT IFNULL(MAX(level), 0) + 1 FROM Levels WHERE dlc = $0", dlc));
	}

	/// <summary>Saves a level as passed; replaying it keeps its best stars and points.</summary>
	public static void saveLevel(int level, int stars, int points, bool dlc)
	{
		Execute("INSERT INTO Levels (level, dlc, stars, points) VALUES ($0, $1, $2, $3) " +
			"ON CONFLICT (level, dlc) DO UPDATE SET stars = MAX(stars, excluded.stars), points = MAX(points, excluded.points)",
			level, dlc ? 1 : 0, stars, points);
	}

	/// <summary>Empties the special event's table.</summary>
	public static void clearDBSE()
	{
		Execute("DELETE FROM SpecialEvent");
	}
}
