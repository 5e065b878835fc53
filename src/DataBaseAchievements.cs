using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The achievements, read from Resources/achievements.txt: each counts one thing the player
/// does (levels passed, stars, cats owned, dogs brought down) and is granted at its target.
/// Every ten granted earn a milestone reward.
/// </summary>
public partial class DataBase
{
	public class Achivement
	{
		public string counter;
		public int target;
	}

	Achivement[] achivementList;

	public Achivement[] achivements
	{
		get
		{
			if (achivementList == null)
			{
				List<Achivement> list = new List<Achivement>();
				foreach (string line in File.ReadAllLines(ResourcePath("achievements.txt")))
				{
					if (line.StartsWith("#"))
					{
						continue;
					}
					string[] f = line.Split('\t');
					list.Add(new Achivement { counter = f[1], target = int.Parse(f[2]) });
				}
				achivementList = list.ToArray();
			}
			return achivementList;
		}
	}

	int achivementProgress(string counter)
	{
		switch (counter)
		{
			case "levels":
				return Convert.ToInt32(SqlQuery.Scalar("SELECT COUNT(*) FROM Levels WHERE dlc = 0"));
			case "stars":
				return Convert.ToInt32(SqlQuery.Scalar("SELECT IFNULL(SUM(stars), 0) FROM Levels"));
			case "cats":
				return GameControll.instance.avaibleCats.Distinct().Count();
			default:
				return PlayerPrefs.GetInt("Achivement_" + counter);
		}
	}

	/// <summary>The progress of achievement i (from 0), as "done/target".</summary>
	public string achivementStatus(int i)
	{
		return Math.Min(achivementProgress(achivements[i].counter), achivements[i].target) + "/" + achivements[i].target;
	}

	public bool achivementGranted(int i)
	{
		return achivementProgress(achivements[i].counter) >= achivements[i].target;
	}

	/// <summary>True while a milestone reward (one for every ten granted) is still to be claimed.</summary>
	public bool availableAchievementReward()
	{
		// Each counter is read once, however many achievements count it.
		Dictionary<string, int> progress = achivements.Select(a => a.counter).Distinct().ToDictionary(c => c, achivementProgress);
		int granted = achivements.Count(a => progress[a.counter] >= a.target);
		return granted / 10 > PlayerPrefs.GetInt("lastAchievementReward");
	}

	/// <summary>Counts one more dog brought down.</summary>
	public void achivementAddVoodie()
	{
		PlayerPrefs.SetInt("Achivement_voodies", PlayerPrefs.GetInt("Achivement_voodies") + 1);
	}
}
