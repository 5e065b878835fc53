using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The text half of the DataBase: the in-game, GUI and item-description texts, read from the
/// table shipped in Resources/Texts.txt (one "table, key, text" line each, tab separated).
/// </summary>
public partial class DataBase
{
	Dictionary<string, string> inGameTexts, guiTexts, itemDesTexts;

	public string getInGameText(string key) { return Lookup(ref inGameTexts, "ingame", key); }

	public string getGUI_Text(string key) { return Lookup(ref guiTexts, "gui", key); }

	public string getItemDesText(string key) { return Lookup(ref itemDesTexts, "item", key); }

	// A key the table lacks comes back as itself, so a missing text shows where it is used.
	string Lookup(ref Dictionary<string, string> table, string name, string key)
	{
		if (table == null)
		{
			table = new Dictionary<string, string>();
			foreach (string line in File.ReadAllLines(ResourcePath("Texts.txt")))
			{
				string[] parts = line.Split('\t');
				if (parts.Length == 3 && parts[0] == name) table[parts[1]] = parts[2];
			}
		}
		string text;
		return table.TryGetValue(key, out text) ? text : key;
	}

	public static string ResourcePath(string file)
	{
		return Path.Combine(AppContext.BaseDirectory, "Resources", file);
	}
}
