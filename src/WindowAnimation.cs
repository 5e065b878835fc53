using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opens and closes its window with a scale tween. A window built closed stays at scale zero; one
/// that closes is set inactive when its shrink ends, and set active again when it opens.
/// </summary>
public class WindowAnimation : MonoBehaviour
{
	public float duration = 0.7f;
	public Vector3 openScale = Vector3.one;

	bool isClosed = true;
	public bool IsClosed { get { return isClosed; } }

	void Awake()
	{
		isClosed = transform.localScale == Vector3.zero;
	}

	public void ShowWindow()
	{
		isClosed = false;
		gameObject.SetActive(true);
		transform.DOScale(openScale, duration).SetEase(Ease.OutBack);
	}

	public void HideWindow()
	{
		isClosed = true;
		transform.DOScale(Vector3.zero, duration).SetEase(Ease.InBack).OnComplete(() =>
		{
			if (isClosed)
			{
				gameObject.SetActive(false);
			}
		});
	}
}
