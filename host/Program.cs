using System;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// The start: plays Unity's part. It sets the data folder (GAME_DATA, default ./data), loads
	/// the map, then reads the player's commands from standard input, one a line, echoing each.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			Commands.Start(Environment.GetEnvironmentVariable("GAME_DATA") ?? "data");
			Run("load map");
			string line;
			while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Run(line);
		}

		static void Run(string line)
		{
			Console.WriteLine("> " + line);
			try { Commands.Run(line); }
			catch (Exception e) { Console.WriteLine("[error] " + (e.InnerException ?? e).Message); if (Environment.GetEnvironmentVariable("GAME_DEBUG") != null) Console.WriteLine(e); }
		}
	}
}
