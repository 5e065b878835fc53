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
}
