using UnityEngine;

/// <summary>
/// The product on an offer window. When the flash offer's time runs out the offer is withdrawn,
/// so the window stack no longer shows it.
/// </summary>
public class ProductData : MonoBehaviour
{
	public void onCloseFlashOffer()
	{
		StackSQL.NoAvailable("WindowOffer");
	}
}
