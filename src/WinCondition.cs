using UnityEngine;

/// <summary>
/// A goal or obstacle that sits on a block (a walker, a bomb, a balloon...): its kind, which
/// with an "s" is the key of its goal, the hits it still takes, and the one number or state its
/// kind keeps from turn to turn.
/// </summary>
public class WinCondition : MonoBehaviour
{
	public enum conditionType { voodie, bbomb, bchameleon, ballon, voodieBallon, ice, jelly, secuencer, randomSecuencer, mole, clam, target, flyingVoodie, laser, blockEater, randObject, randBObject }

	public conditionType typeCondition;
	public int hits = 1;
	// The bomb's turns left, the laser's turns charged, the totem's side, the snake's length
	// up to this cell.
	public int counter;
	// A mole out of its hole, an open clam, a lit target.
	public bool open = true;
	// The parts that stick out of the block; the tutorial hides them while a step waits.
	public GameObject limbs;

	public bool isBBomb()
	{
		return typeCondition == conditionType.bbomb;
	}

	public bool isBChameleon()
	{
		return typeCondition == conditionType.bchameleon;
	}

	public bool isBallon()
	{
		return typeCondition == conditionType.ballon;
	}

	public bool isVoodieBallon()
	{
		return typeCondition == conditionType.voodieBallon;
	}

	// Only a chain of the block's own colour hits these: the web's block, the rupee, the "?" of
	// the surprise boxes.
	public bool isColorBound()
	{
		return typeCondition == conditionType.ice || typeCondition == conditionType.bchameleon
			|| typeCondition == conditionType.randObject || typeCondition == conditionType.randBObject;
	}

	public override string Describe()
	{
		string s = typeCondition + " hits=" + hits;
		if (counter != 0 || isBBomb())
		{
			s += " counter=" + counter;
		}
		return open ? s : s + " closed";
	}
}
