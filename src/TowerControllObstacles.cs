using System.Collections;
using UnityEngine;

/// <summary>
/// The tower's obstacles and walkers, as the moves call them: declared here, given their rules
/// by the goals-and-obstacles and the walkers issues. Until then a level has none, so each does
/// nothing.
/// </summary>
public partial class TowerControll : MonoBehaviour
{
	// The walker asking for a path.
	[System.NonSerialized] public Transform npcChar;

	// What a chain does to the obstacle on or beside each of its blocks.
	public void destroyIce(GameObject block)
	{
	}

	public void destroyJelly(GameObject block)
	{
	}

	public void destroySecuencer(GameObject block)
	{
	}

	public void destroyRandomSecuencer(GameObject block)
	{
	}

	public void destroyMole(GameObject block)
	{
	}

	public void destroyClam(GameObject block)
	{
	}

	public void destroyTarget(GameObject block)
	{
	}

	// The obstacles' turn after a move.
	public void expandIce()
	{
	}

	public void expandJelly()
	{
	}

	public void inflateBallon()
	{
	}

	public void inflateVoodieBallon()
	{
	}

	public void changeChameleonsColor()
	{
	}

	public void reduceBBombsTimer()
	{
	}

	public void flyingVoodiesFly()
	{
	}

	public void increaseDecreaseFrecuency()
	{
	}

	public void blockEaterEat()
	{
	}

	public void hideMole()
	{
	}

	public void hideClam()
	{
	}

	public void switchTarget()
	{
	}

	// The level's goals on the new blocks of a refilled column.
	public void spawnObstacleConditions(int column, int displacement)
	{
	}

	// The tutorial's placements and highlights.
	public void addRandObject(int r, int c, int n)
	{
	}

	public void addRandBObject(int r, int c, int n)
	{
	}

	public void addBbomb(int r, int c, int n)
	{
	}

	public void addBchameleon(int r, int c, int n)
	{
	}

	public void scaleBubbleTutorial(int r, int c)
	{
	}

	public void enableConditionLimbs()
	{
	}

	public void disableConditionLimbs()
	{
	}

	// Walkers.
	public void checkDangerousNPC()
	{
	}

	public IEnumerator npcPathCoroutine()
	{
		yield break;
	}

	public IEnumerator invaderPathCoroutine()
	{
		yield break;
	}

	public Transform[] findInvaderPath(int r, int c)
	{
		return new Transform[0];
	}

	public void aNpcDie(GameObject npc)
	{
	}

	public void aNpcReachTop(GameObject npc)
	{
	}
}
