using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

/// <summary>
/// The level half of the DataBase: each level's mode, moves, goals, stars and tower, read from
/// Resources/Levels.txt, and the state of the level being played: its lose conditions (the moves
/// left) and its win conditions (what each goal still needs).
/// </summary>
public partial class DataBase
{
	// "moves": the moves left.
	public Hashtable looseConditions = new Hashtable();
	// Goal key ("color1"...) to the count still needed, and the goals in the file's order.
	public Hashtable winConditions = new Hashtable();
	public List<string> winConditionKeys = new List<string>();
	public GameControll.gamplayType levelMode;
	public int levelColors = 4;
	public int[] starPoints = new int[3];
	// The tower's rows from the top down, a digit (colour + 1) per column.
	public List<string> levelGrid = new List<string>();
	// The blocks that start with a power-up: row, column and kind (0 to 3, as blockPowerUps).
	public List<int[]> levelPowerUps = new List<int[]>();
	// The blocks that start with a goal: row, column, kind (a WinCondition.conditionType) and its
	// number (see TowerControll.addCondition); the goals new blocks bring: kind, and every how many
	// new blocks; the turns of a bomb the tutorial places.
	public List<int[]> levelObstacles = new List<int[]>();
	public List<int[]> levelDrops = new List<int[]>();
	// The walkers at the start: row, column, kind (an NPC.npcType), hit points, and 1 with a helmet.
	public List<int[]> levelWalkers = new List<int[]>();
	public int bbombTimer = 10;
	// The points of a chain: each block is worth comboBaseValue for every block in the chain.
	public int comboBaseValue = 10;

	Dictionary<string, string> levelValues = new Dictionary<string, string>();
	static readonly string[] powerUpNames = { "arrowH", "arrowV", "bomb", "firework" };

	/// <summary>Reads level n's settings; it throws for a level the file lacks.</summary>
	public void loadLevel(int n)
	{
		List<string> lines = levelLines(n);
		if (lines == null)
		{
			throw new System.ArgumentException("no level " + n);
		}
		looseConditions = new Hashtable();
		winConditions = new Hashtable();
		winConditionKeys.Clear();
		levelGrid.Clear();
		levelPowerUps.Clear();
		levelObstacles.Clear();
		levelDrops.Clear();
		levelWalkers.Clear();
		bbombTimer = 10;
		levelValues.Clear();
		bool grid = false;
		foreach (string line in lines)
		{
			string[] w = line.Split(' ');
			if (grid)
			{
				levelGrid.Add(line);
			}
			else if (w[0] == "grid")
			{
				grid = true;
			}
			else if (w[0] == "mode")
			{
				levelMode = (GameControll.gamplayType)System.Enum.Parse(typeof(GameControll.gamplayType), w[1]);
			}
			else if (w[0] == "moves")
			{
				looseConditions["moves"] = int.Parse(w[1]);
			}
			else if (w[0] == "colors")
			{
				levelColors = int.Parse(w[1]);
			}
			else if (w[0] == "goal")
			{
				winConditions[w[1]] = int.Parse(w[2]);
				winConditionKeys.Add(w[1]);
			}
			else if (w[0] == "stars")
			{
				starPoints = new int[] { int.Parse(w[1]), int.Parse(w[2]), int.Parse(w[3]) };
			}
			else if (w[0] == "powerup")
			{
				levelPowerUps.Add(new int[] { int.Parse(w[1]), int.Parse(w[2]), System.Array.IndexOf(powerUpNames, w[3]) });
			}
			else if (w[0] == "obstacle")
			{
				levelObstacles.Add(new int[] { int.Parse(w[1]), int.Parse(w[2]), (int)conditionKind(w[3]), w.Length > 4 ? int.Parse(w[4]) : 0 });
			}
			else if (w[0] == "drop")
			{
				levelDrops.Add(new int[] { (int)conditionKind(w[1]), int.Parse(w[2]) });
			}
			else if (w[0] == "walker")
			{
				levelWalkers.Add(new int[] { int.Parse(w[1]), int.Parse(w[2]), (int)System.Enum.Parse(typeof(NPC.npcType), w[3]), int.Parse(w[4]), w.Length > 5 && w[5] == "helmet" ? 1 : 0 });
			}
			else if (w[0] == "bbombTimer")
			{
				bbombTimer = int.Parse(w[1]);
			}
			else
			{
				levelValues[w[0]] = w[1];
			}
		}
	}

	static WinCondition.conditionType conditionKind(string name)
	{
		return (WinCondition.conditionType)System.Enum.Parse(typeof(WinCondition.conditionType), name);
	}

	// The lines of level n's block, comments and blank lines left out; null if it has none.
	List<string> levelLines(int n)
	{
		List<string> found = null;
		foreach (string raw in File.ReadAllLines(ResourcePath("Levels.txt")))
		{
			string line = raw.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			if (line.StartsWith("level "))
			{
				if (found != null)
				{
					break;
				}
				if (line == "level " + n)
				{
					found = new List<string>();
				}
			}
			else if (found != null)
			{
				found.Add(line);
			}
		}
		return found;
	}

	public void updateLooseCondition(string key, int n)
	{
		if (looseConditions.ContainsKey(key))
		{
			looseConditions[key] = System.Math.Max(0, (int)looseConditions[key] - n);
		}
	}

	/// <summary>Counts n toward a goal; true while the level tracks that goal and it still counts.</summary>
	public bool updateWinCondition(string key, int n)
	{
		if (!winConditions.ContainsKey(key) || (int)winConditions[key] <= 0)
		{
			return false;
		}
		winConditions[key] = System.Math.Max(0, (int)winConditions[key] - n);
		return true;
	}

	public bool winConditionsMet()
	{
		foreach (string key in winConditionKeys)
		{
			if ((int)winConditions[key] > 0)
			{
				return false;
			}
		}
		return true;
	}

	public int calcComboValue(int size)
	{
		return comboBaseValue * size * size;
	}

	// A number of the level being played (0 when it has none), for the walkers of each mode.
	public float getDataForLevelDefend(string key)
	{
		return levelNumber(key);
	}

	public float getDataForLevelConquer(string key)
	{
		return levelNumber(key);
	}

	float levelNumber(string key)
	{
		string value;
		return levelValues.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0f;
	}
}
