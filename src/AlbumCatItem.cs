using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One cat slot of the album, filled by AlbumController. Its click opens what fits the cat:
/// the info window for an unlocked cat, the sell window (or the shop, short of coins) for a cat
/// for sale; the random slot turns random selection back on; a locked cat does nothing.
/// </summary>
public class AlbumCatItem : MonoBehaviour
{
	public AlbumController AlbumObject;
	public int index;
	public Text Name;
	public Image PhotoContainder;
	public bool Available;
	public bool Unlocked;
	public bool isItRandomSpace;
	public GameObject RandomElement;
	public GameObject Crown;
	public Image IndicadorOne, IndicadorTwo;
	public GameObject PrizeElement;
	public int Price;
	public Text PrizeText;
	public GameObject NotificationObject;
	public GameObject ExclusiveElements;
	public Text ExclusiveText;
	public Text TimerText;
	public GameObject LevelUnockElements;
	public Text LevelUnlockNumber;
	public Text LevelUnlockText;

	public void SelectCat()
	{
		if (isItRandomSpace)
		{
			PlayerPrefs.SetInt("RandomSelectionActive", 1);
			AlbumObject.SetUpCats(false);
		}
		else if (Unlocked)
		{
			AlbumObject.OpenInfoWindow(index);
		}
		else if (Available)
		{
			if (PlayerPrefs.GetInt("coins") >= Price)
			{
				AlbumObject.OpenSellWindow(index, Price);
			}
			else
			{
				AlbumObject.OpenShopWindow();
			}
		}
	}
}
