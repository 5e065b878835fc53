using UnityEngine;

/// <summary>
/// The level tutorial's analytics call on GameControll, which belongs with the store and
/// analytics part. Until that lands, a plain form that lets the tutorial run.
/// </summary>
public partial class GameControll
{
	public void GA_tutorial(int maxLevel, int step)
	{
		Debug.Log("tutorial " + maxLevel + " step " + step);
	}
}
