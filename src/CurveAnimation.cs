using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A reward item's flight: from where it stands to its target (finalPosGO) along a curve, with
/// its caption under it. On arrival it plays its sound and the target pulses; a skipped flight
/// ends at once.
/// </summary>
public class CurveAnimation : MonoBehaviour
{
	public GameObject finalPosGO;
	public AnimationCurve curve = new AnimationCurve();
	public float duration = 0.8f;
	public float height = 1f;
	public Text caption;
	public float textRise = 20f;

	public bool IsSkipped;

	protected virtual void Awake()
	{
	}

	public virtual void PlaySFX()
	{
	}

	public void TriggerTravel()
	{
		StartCoroutine(GetAnimationCoRoutine(finalPosGO.transform.position, true));
	}

	public IEnumerator GetAnimationCoRoutine(Vector3 target, bool playSound)
	{
		Vector3 start = transform.position;
		for (float t = 0; t < 1 && !IsSkipped; t += Time.deltaTime / duration)
		{
			// The curve lifts the item off the straight line, most in the middle of the flight.
			transform.position = Vector3.Lerp(start, target, t) + Vector3.up * curve.Evaluate(t) * (1 - t) * height;
			yield return null;
		}
		transform.position = target;
		if (playSound)
		{
			PlaySFX();
		}
		VFXDestinationController destination = finalPosGO != null ? finalPosGO.GetComponent<VFXDestinationController>() : null;
		if (destination != null)
		{
			destination.ScalePickup(1, 0.3f, new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0)));
		}
		gameObject.SetActive(false);
	}

	public void AddText(string text)
	{
		caption.text = text;
		caption.gameObject.SetActive(true);
	}

	public void RaiseText()
	{
		caption.transform.localPosition += Vector3.up * textRise;
	}
}
