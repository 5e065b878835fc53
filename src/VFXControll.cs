using UnityEngine;

/// <summary>
/// The level's effects: the particle that flies from a hit goal to the HUD.
/// </summary>
public class VFXControll : MonoBehaviour
{
	public Transform updateConditionPrefab;

	void Awake()
	{
		GameControll.instance.vfxControll = this;
	}
}
