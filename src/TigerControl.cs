using Spine.Unity;
using UnityEngine;

/// <summary>
/// The mascot on the HUD, a Spine skeleton: idle, cheering at the tutorial's end, reacting to
/// each chain (a bigger one for a chain that makes a power-up) and to each walker killed.
/// </summary>
public class TigerControl : MonoBehaviour
{
	public SkeletonGraphic skeleton;
	public int bigCombo = 5;

	void play(string animation, bool loop)
	{
		skeleton.AnimationState.SetAnimation(0, animation, loop);
		if (!loop)
		{
			skeleton.AnimationState.AddAnimation(0, "idle", true, 0f);
		}
	}

	public void forceIdle()
	{
		play("idle", true);
	}

	public void forceBlank()
	{
		play("blank", true);
	}

	public void playCheers()
	{
		play("cheers", false);
	}

	public void playCombo(int size)
	{
		play(size >= bigCombo ? "combo_big" : "combo", false);
	}

	public void playKill()
	{
		play("kill", false);
	}
}
