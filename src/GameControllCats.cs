/*
 * Builds the cat catalogue when the controller wakes by reading a tab-separated resource file,
 * skipping blank lines and lines starting with '#'. Each cat's saved status and badge from
 * PlayerPrefs, keyed by UIIndex, are laid over the file's values. Cats already unlocked at load
 * are listed in avaibleCats, which neither save method updates. The two save methods write the
 * in-memory values back under the same keys.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's cats: the catalogue shipped in Resources/cats.txt, with each cat's status and
/// "new" badge kept in PlayerPrefs, so a later start shows what an earlier one unlocked.
/// </summary>
public partial class GameControll
{
	public enum CatStatus { LOCKED, AVAIBLE, UNLOCKED }

	public enum NotificationStatus { SEEN, UNSEEN }

	public class Cat
	{
		public int OrderIndex;
		public int UIIndex;
		public string Name;
		public int UnlockLevel;
		public bool isItFree;
		public int Price;
		public bool isSpecial;
		public DateTime offerLimit;
		public int Status;
		public int notificationStatus;
	}

	public Cat[] Cats;

	/// <summary>The UIIndex of every unlocked cat.</summary>
	public List<int> avaibleCats = new List<int>();

	public int numberPlayableLevelsInGame = 1050;

	void LoadCats()
	{
		List<Cat> cats = new List<Cat>();
		foreach (string line in File.ReadAllLines(DataBase.ResourcePath("cats.txt")))
		{
			if (line.StartsWith("#") || line.Trim().Length == 0)
			{
				continue;
			}
			string[] f = line.Split('\t');
			Cat cat = new Cat();
			cat.OrderIndex = int.Parse(f[0]);
			cat.UIIndex = int.Parse(f[1]);
			cat.Name = f[2];
			cat.UnlockLevel = int.Parse(f[3]);
			cat.isItFree = f[4] == "yes";
			cat.Price = int.Parse(f[5]);
			cat.isSpecial = f[6] == "yes";
			cat.offerLimit = f[7] == "-" ? DateTime.MaxValue : DateTime.Parse(f[7], CultureInfo.InvariantCulture);
			// The ninth column is only the default, so a status saved under "CatStatus" plus
			// UIIndex wins, and a cat unlocked once stays unlocked.
			cat.Status = PlayerPrefs.GetInt("CatStatus" + cat.UIIndex, int.Parse(f[8]));
			cat.notificationStatus = PlayerPrefs.GetInt("CatNotification" + cat.UIIndex);
			cats.Add(cat);
			if (cat.Status == (int)CatStatus.UNLOCKED)
			{
				avaibleCats.Add(cat.UIIndex);
			}
		}
		Cats = cats.ToArray();
	}

	public void SaveCatStatus()
	{
		foreach (Cat cat in Cats)
		{
			PlayerPrefs.SetInt("CatStatus" + cat.UIIndex, cat.Status);
		}
	}

	public void SaveCatNotificationStatus()
	{
		foreach (Cat cat in Cats)
		{
			PlayerPrefs.SetInt("CatNotification" + cat.UIIndex, cat.notificationStatus);
		}
	}

	/// <summary>The name of the selected cat.</summary>
	public string getCurrentCatName()
	{
		int selected = PlayerPrefs.GetInt("SelectedCat");
		foreach (Cat cat in Cats)
		{
			if (cat.UIIndex == selected)
			{
				return cat.Name;
			}
		}
		// A selection that matches no cat falls back to the first cat in file order, and an empty
		// catalogue makes this throw.
		return Cats[0].Name;
	}
}
