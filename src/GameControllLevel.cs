using System.Collections;
using UnityEngine;

/// <summary>
/// The level half of GameControll: the level being played and the furthest one reached, its
/// mode, the level scene's controllers, the points and combo counters, the HUD power-up in use,
/// and the end of the level: won when every goal is met (stars, the level saved as passed, the
/// win screen), lost when the moves run out first.
/// </summary>
public partial class GameControll
{
	public enum gamplayType { Puzzle, Defend, Match, Conquer }

	public int level = 1;
	public int maxLevel = 1;
	public bool specialEvent;
	public bool dlcMap;
	public gamplayType typeGameplay;

	// The level scene's controllers set themselves here when it loads: GameControll outlives
	// the scene, so they are not saved with it.
	[System.NonSerialized] public TowerControll towerControll;
	[System.NonSerialized] public CameraControll cameraControll;
	[System.NonSerialized] public SoundControll soundControll;
	[System.NonSerialized] public VFXControll vfxControll;

	public int actualPoints;
	public int actualStars;
	public int actualChainCounter;
	// Chains fired in the level, the longest, their blocks in all, and the mean length.
	public int maxCombo, numCombo, totalCombo, midCombo;
	// One chain that leaves the goals alone; a row power-up being fired.
	public bool allowOnePush;
	public bool executeRowPU;
	// Walkers still on the tower, and those that reached its top.
	public int leftChars, winChars;
	// The walkers killed in the level, by their WinCondition.conditionType.
	public int[] challengeCounts = new int[System.Enum.GetValues(typeof(WinCondition.conditionType)).Length];
	// The HUD power-up armed by its button (1 block, 2 row, 3 column, 4 area, 5 colour; 0 none),
	// and whether one is being fired.
	public int armedPowerUp;
	public bool firingPowerUp;
	float levelStartTime;

	/// <summary>Sets up level n: the furthest level from the local database, the level's data, and all counters at zero.</summary>
	public void startLevel(int n)
	{
		level = n;
		maxLevel = dlcMap ? SqlQuery.getMaxLevelDLC() : SqlQuery.getMaxLevel();
		dataBase.loadLevel(n);
		typeGameplay = dataBase.levelMode;
		actualPoints = actualStars = actualChainCounter = 0;
		maxCombo = numCombo = totalCombo = midCombo = 0;
		leftChars = winChars = 0;
		System.Array.Clear(challengeCounts, 0, challengeCounts.Length);
		armedPowerUp = 0;
		allowOnePush = executeRowPU = firingPowerUp = false;
		levelStartTime = Time.time;
	}

	// True while a power-up from the HUD is armed or firing: such a move gives no turn to the
	// obstacles and walkers.
	public bool powerUps()
	{
		return armedPowerUp != 0 || firingPowerUp;
	}

	public void checkConditionsDelayed()
	{
		StartCoroutine(checkConditions());
	}

	// Once the blocks of the move have landed and the walkers stand still: won when every goal is
	// met, lost when no move is left.
	IEnumerator checkConditions()
	{
		yield return new WaitForSeconds(0.2f);
		while (towerControll != null && (towerControll.isSettling() || towerControll.walkersClimbing))
		{
			yield return null;
		}
		if (towerControll == null || towerControll.endSecuence)
		{
			yield break;
		}
		if (dataBase.winConditionsMet())
		{
			winLevel();
		}
		else if ((int)dataBase.looseConditions["moves"] <= 0)
		{
			looseLevel("moves");
		}
	}

	void winLevel()
	{
		towerControll.endSecuence = true;
		calcStars();
		// A level won has at least one star.
		actualStars = Mathf.Max(actualStars, 1);
		towerControll.walkersEndSecuence(true);
		SqlQuery.saveLevel(level, actualStars, actualPoints, dlcMap);
		maxLevel = dlcMap ? SqlQuery.getMaxLevelDLC() : SqlQuery.getMaxLevel();
		cameraControll.gameHuds.showWin(actualStars);
		logLevelEnd(actualStars, "win");
	}

	public void looseLevel(string condition)
	{
		towerControll.endSecuence = true;
		towerControll.walkersEndSecuence(false);
		cameraControll.gameHuds.showLoose(condition);
		logLevelEnd(0, "loose");
	}

	// The level's end for analytics: how it ended, and its stats with the combo counters. The
	// map then knows the player comes back from a level (its booster tutorial waits for that).
	void logLevelEnd(int stars, string status)
	{
		PlayerPrefs.SetInt("backflvl", 1);
		SyveRel.FBAnalytics.GA_levelFinished(level, maxLevel, (int)typeGameplay, stars);
		SyveRel.FBAnalytics.GA_LevelStats(level, maxLevel, stars, actualPoints, maxCombo, midCombo, numCombo, (int)(Time.time - levelStartTime), status);
	}

	/// <summary>The stars the points reach so far, shown on the HUD.</summary>
	public void calcStars()
	{
		actualStars = 0;
		foreach (int points in dataBase.starPoints)
		{
			if (actualPoints >= points)
			{
				actualStars++;
			}
		}
		cameraControll.gameHuds.showStars(actualStars);
	}

	// A walker of that kind killed.
	public void challengeCounter(WinCondition.conditionType type)
	{
		challengeCounts[(int)type]++;
	}
}
