using UnityEngine;

/// <summary>
/// Sits on the tab menu: while a window is open the menu goes behind the other screens, and on
/// close it returns to its place.
/// </summary>
public class ChangeOrder : MonoBehaviour
{
	int siblingIndex = -1;

	public void openWindow()
	{
		if (siblingIndex < 0)
		{
			siblingIndex = transform.GetSiblingIndex();
		}
		transform.SetAsFirstSibling();
	}

	public void closeWindow()
	{
		if (siblingIndex >= 0)
		{
			transform.SetSiblingIndex(siblingIndex);
			siblingIndex = -1;
		}
	}
}
