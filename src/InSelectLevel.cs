using DG.Tweening;
using UnityEngine;

/// <summary>
/// A window opened from the map: it appears from scale zero with a short tween.
/// </summary>
public class InSelectLevel : MonoBehaviour
{
	public float duration = 0.45f;

	public void openWindow()
	{
		gameObject.SetActive(true);
		transform.localScale = Vector3.zero;
		transform.DOScale(Vector3.one, duration).SetEase(Ease.OutBack);
	}
}
