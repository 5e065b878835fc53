using UnityEngine;

/// <summary>
/// The game's controller: one instance, kept across scenes, that every screen reaches first
/// through GameControll.instance. It holds the game's DataBase (texts and data tables).
/// </summary>
public partial class GameControll : MonoBehaviour
{
	public static GameControll instance;

	public DataBase dataBase;

	void Awake()
	{
		// A second copy brought by another scene gives way to the one already kept.
		if (instance != null && instance != this)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
		LoadCats();
	}

	/// <summary>The world of a level: 0 for levels 1 to 35, 1 for 36 to 70, and so on.</summary>
	public int GetWorldNumber(int level)
	{
		return (level - 1) / 35;
	}
}
