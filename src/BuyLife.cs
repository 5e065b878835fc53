using UnityEngine;

/// <summary>
/// The buy button of the lives window, with a reference back to the window's controller.
/// </summary>
public class BuyLife : MonoBehaviour
{
	public LifeShowGet LifeWindowController;
}
