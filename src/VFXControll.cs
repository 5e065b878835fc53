using UnityEngine;

/// <summary>
/// The level's effects: the particle that flies from a hit goal to the HUD, and the burst where a
/// walker leaves the tower at its top.
/// </summary>
public class VFXControll : MonoBehaviour
{
	public Transform updateConditionPrefab;
	public Transform voodieSpawn;

	void Awake()
	{
		GameControll.instance.vfxControll = this;
	}
}
