using UnityEngine;

/// <summary>
/// A goal that sits on a block (a walker, a bomb, a balloon...): its kind, which with an "s"
/// is the key of its goal, and the hits it still takes. The goals' issue gives each kind its
/// rules.
/// </summary>
public class WinCondition : MonoBehaviour
{
	public enum conditionType { voodie, bbomb, bchameleon, ballon, voodieBallon }

	public conditionType typeCondition;
	public int hits = 1;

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
}
