using UnityEngine;

/// <summary>
/// A shine that runs across a button once when it is switched on.
/// </summary>
public class UIUVShineController : MonoBehaviour
{
	public float duration = 1f;
	float shineEnds;

	public bool IsEffectActive
	{
		get { return Time.time < shineEnds; }
		set { shineEnds = value ? Time.time + duration : 0; }
	}
}
