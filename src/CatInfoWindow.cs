using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cat's info window in the album: its name and photo, and the button that chooses it as
/// the player's cat, which turns random selection off.
/// </summary>
public class CatInfoWindow : MonoBehaviour
{
	public AlbumController album;
	public Text catName;
	public Image catPhoto;
	int catId;

	public void SetUpWindow(int id)
	{
		catId = id;
		foreach (GameControll.Cat cat in GameControll.instance.Cats)
		{
			if (cat.UIIndex == id)
			{
				catName.text = cat.Name;
			}
		}
		foreach (AlbumCatItem slot in album.CreatedCats)
		{
			if (slot.index == id && !slot.isItRandomSpace)
			{
				catPhoto.sprite = slot.PhotoContainder.sprite;
			}
		}
	}

	public void ChooseCat()
	{
		PlayerPrefs.SetInt("SelectedCat", catId);
		PlayerPrefs.SetInt("RandomSelectionActive", 0);
		album.SetUpCats(false);
		GetComponent<WindowAnimation>().HideWindow();
	}
}
