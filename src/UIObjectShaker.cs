using System.Collections;
using UnityEngine;

/// <summary>
/// Shakes its object sideways for a moment, then puts it back where it was.
/// </summary>
public class UIObjectShaker : MonoBehaviour
{
	public float duration = 0.4f;
	public float strength = 10f;
	bool shaking;

	public void Shake(float delay)
	{
		if (!shaking)
		{
			StartCoroutine(ShakeRoutine(delay));
		}
	}

	IEnumerator ShakeRoutine(float delay)
	{
		shaking = true;
		yield return new WaitForSeconds(delay);
		Vector3 start = transform.localPosition;
		for (float t = 0; t < duration; t += Time.deltaTime)
		{
			transform.localPosition = start + Vector3.right * (Time.frameCount % 2 == 0 ? strength : -strength);
			yield return null;
		}
		transform.localPosition = start;
		shaking = false;
	}
}
