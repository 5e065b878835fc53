/*
 * Holds the visual parts of one album item, and SelectItem asks the linked AlbumController to show
 * the description at this item's index.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemObject : MonoBehaviour
{
    public Image Background;
    public GameObject ActiveElements, InactiveElements;
    public Image ItemImage, IndicadorOne, IndicadorTwo;
    public AlbumController AlbumObject;
    public bool Unlocked;
    public string DescriptionText;
    public int index;

	public void SelectItem()
    {
        AlbumObject.viewDescription(index);
	}
}
