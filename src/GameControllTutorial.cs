using UnityEngine;

/// <summary>
/// The level tutorial's two calls on GameControll whose owners are other parts of the game: the
/// selected cat's name comes with the album's cat catalogue, and the tutorial's analytics with
/// the store and analytics part. Until those land, plain forms that let the tutorial run.
/// </summary>
public partial class GameControll
{
	// The first cat, the one the tutorial's lines are written for.
	public string getCurrentCatName()
	{
		return "Guapo";
	}

	public void GA_tutorial(int maxLevel, int step)
	{
		Debug.Log("tutorial " + maxLevel + " step " + step);
	}
}
