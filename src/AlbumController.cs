using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using UnityEngine.UI.ProceduralImage;

/// <summary>
/// Controls the album view, tabs, and interactions between objects and items.
/// </summary>
public class AlbumController : MonoBehaviour
{
	#region Serialized Fields

	[Header("Bottom Tap Bottons")]

	/// <summary>
	/// Image representing the Cats button.
	/// </summary>
	[SerializeField]
	private Image CatsButtonImage;

	/// <summary>
	/// Image representing the Items button.
	/// </summary>
	[SerializeField]
	private Image ItemsButtonImage;

	/// <summary>
	/// Sprite representing the active state of a button.
	/// </summary>
	[SerializeField]
	private Sprite ActiveSprite;

	/// <summary>
	/// Sprite representing the inactive state of a button.
	/// </summary>
	[SerializeField]
	private Sprite InactiveSprite;

	/// <summary>
	/// GameObject representing the Cats button.
	/// </summary>
	[SerializeField]
	private GameObject CatsButton;

	/// <summary>
	/// GameObject representing the Items button.
	/// </summary>
	[SerializeField]
	private GameObject ItemsButton;

	[Space(10)]
	[Header("Window Elements")]

	/// <summary>
	/// GameObject representing the margin of the window.
	/// </summary>
	[SerializeField]
	private GameObject Margin;

	/// <summary>
	/// UI Text component displaying the total count of Cats.
	/// </summary>
	[SerializeField]
	private Text TotalCatsText;

	[SerializeField]
	private Text TotalItemsText;

	/// <summary>
	/// GameObject representing the container for Cats.
	/// </summary>
	[SerializeField]
	private GameObject CatsContainer;

	/// <summary>
	/// GameObject representing the container for items.
	/// </summary>
	[SerializeField]
	private GameObject ItemsContainer;

	/// <summary>
	/// GameObject representing the container for progress.
	/// </summary>
	[SerializeField]
	private GameObject ProgressContainer;

	/// <summary>
	/// GameObject representing the progress button.
	/// </summary>
	[SerializeField]
	private GameObject ProgressButton;

	/// <summary>
	/// Reference to the HorizontalScrollSnap component.
	/// </summary>
	[SerializeField]
	private HorizontalScrollSnap itemsScrollController;

	/// <summary>
	/// Reference to the procedural image component used to display progress objects.
	/// </summary>
	[SerializeField]
	private ProceduralImage ProgressObjects;

	/// <summary>
	/// Reference to the progress slider component.
	/// </summary>
	[SerializeField]
	private Slider ProgressObjectsSlider;

	/// <summary>
	/// World button gameObject.
	/// </summary>
	[SerializeField]
	private GameObject[] worldButons;

	[Space(10)]
	[Header("Texts To Translate")]

	/// <summary>
	/// Text component displaying the title.
	/// </summary>
	[SerializeField]
	private Text TittleText;

	/// <summary>
	/// Text component displaying the Cats text.
	/// </summary>
	[SerializeField]
	private Text CatsText;

	/// <summary>
	/// Text component displaying the items text.
	/// </summary>
	[SerializeField]
	private Text ItemsText;

	[Space(10)]
	[Header("Cats Windows")]

	/// <summary>
	/// Array of Transform components representing the positions of cats in the album.
	/// </summary>
	[SerializeField]
	private Transform[] Pivots;

	/// <summary>
	/// Reference to the prefab of a cat object.
	/// </summary>
	[SerializeField]
	private GameObject CatObject;

	[Space(10)]
	[Header("Items Windows")]

	/// <summary>
	/// Array of Transform components representing the positions of items.
	/// </summary>
	[SerializeField]
	private Transform[] PivotsItems;

	/// <summary>
	/// Reference to the UI text component for item description.
	/// </summary>
	[SerializeField]
	private Text ItemDescription;

	/// <summary>
	/// Reference to the prefab of an item object.
	/// </summary>
	[SerializeField]
	private GameObject ItemObject;

	[Space(10)]
	[Header("External References")]

	[SerializeField]
	private WindowAnimation shopWindow;

	[SerializeField]
	private WindowAnimation buyCatWindow;

	[SerializeField]
	private GameObject InfoWindow;

	[SerializeField]
	private GameObject CatParticuleObject;

	[SerializeField]
	private CatPickupController CatPickUp;

	[SerializeField]
	private AlbumNotificationsController UINotifications;

	/// <summary>
	/// Composite material used to render a variation of color scale of image.
	/// </summary>
	[SerializeField]
	private Material grayScaleMat;

	#endregion

	#region Private Fields
	/// <summary>
	/// Reference to the The crown sprite with colors.
	/// </summary>
	public Sprite crownSprite;

	/// <summary>
	/// Reference to the The crown sprite in black and white.
	/// </summary>
	public Sprite crownBW;

	// Bool to prevent clicks situations
	private bool CanPressTheCatsButton;
	/// <summary>
	/// The cats tab flag starts false because the cats view is the default; OpenAlbum sets
	/// whichever flag it needs before switching tabs.
	/// </summary>
	private bool CanPressTheItemsButton = true;
	private bool CanPressTheProgressButton = true;
	private bool AlreadySetUpCats;
	private bool AlreadySetUpItems;
	private bool AlreadySetUpProgress;
	private bool FirstClick = true;

	/// <summary>
	/// Zero-based world index. Items of world w cover global numbers w*70+1 through w*70+70.
	/// </summary>
	private int WorldIndex;
	private int catToBuy;
	private int catPrize;

	/// <summary>
	/// Tints for slots: LockedColor for unavailable ones, NormalColor for idle ones, and the
	/// Selected colours for the highlighted cat or item.
	/// </summary>
	private Color32 LockedColor = new Color32(80, 89, 92, 255);
	private Color32 NormalColor = new Color32(255, 255, 255, 255);
	private Color32 SelectedColor = new Color32(249, 174, 62, 255);
	private Color32 SelectedBackgroundColor = new Color32(254, 240, 177, 255);

	// Bool to prevent unlocking some cat before the updateCats
	private bool unlockAllCats;

	// Int to check how much cats the player has
	private int catsCount;

	[HideInInspector]
	public List<AlbumCatItem> CreatedCats;   // List of cats before painting them

	[HideInInspector]
	public List<ItemObject> CreatedItem; // List of item before painting them

	/// <summary>
	/// Variable to save items of current world.
	/// </summary>
	private int TotalItemsPerWorld = 70;

	// Var to count remaing time to buy exlusive objects
	private string esclusiveTime = string.Empty;

	#endregion

	#region Private Methods

	/// <summary>
	/// Initializes the component.
	/// </summary>
	private void Start()
	{
		ItemDescription.text = string.Empty;
		unlockAllCats = false;
		if (!PlayerPrefs.HasKey("SelectedCat"))
		{
			PlayerPrefs.SetInt("SelectedCat", 0);
		}

		if (!PlayerPrefs.HasKey("SelectedItem"))
		{
			PlayerPrefs.SetInt("SelectedItem", 0);
		}
		TittleText.text = GameControll.instance.dataBase.getInGameText("Scrapbook_Title");
		CatsText.text = GameControll.instance.dataBase.getInGameText("Scrapbook_Cats");
		ItemsText.text = GameControll.instance.dataBase.getInGameText("Scrapbook_Items");
	}

	private void OnEnable()
	{
		if (!AlreadySetUpCats)
		{
			// Cats are built only on the first enable; later enables keep the existing album until
			// SetUpCats is called again.
			SetUpCats(false);
			AlreadySetUpCats = true;
		}
	}

	/// <summary>
	/// Handles the behavior when the script instance is disabled or the game object is deactivated.
	/// </summary>
	private void OnDisable()
	{
		if (ItemsContainer.activeSelf)
		{
			deselectItems();
		}
	}

	/// <summary>
	///	Method to disable selection on items showed on album
	/// </summary>
	public void deselectItems()
	{
		if (CreatedItem.Count != 0)
		{
			// SelectedItem is stored as a slot index within the current world's 70 items, so it
			// must stay below CreatedItem.Count.
			int PreviousItem = PlayerPrefs.GetInt("SelectedItem");

			ItemDescription.text = string.Empty;
			CreatedItem[PreviousItem].IndicadorOne.color = NormalColor;
			CreatedItem[PreviousItem].IndicadorTwo.color = NormalColor;
			CreatedItem[PreviousItem].Background.color = NormalColor;
		}
	}

	/// <summary>
	/// This method try to set up the Album of Items.
	/// </summary>
	public void SetUpItems()
	{
		if (CreatedItem.Count != 0)
		{
			cleanItemsAlbum();
		}
		// Int to count items founded
		int ItemCount = 0;
		bool isItFirst = true;
		// This placeholder array is replaced by the loaded world sheet once the first unlocked
		// item is found; locked slots never read it.
		Sprite[] itemImages = new Sprite[TotalItemsPerWorld];

		for (int j = 0; j < TotalItemsPerWorld; j++)
		{
			// Max level reached doubles as the count of items found; item j is unlocked when that
			// count reaches its global number. For example, in world 1 (index 1) with max level
			// 75, items j=0..4 (global 71..75) are unlocked.
			int NumberOfItems = SqlQuery.getMaxLevel();
			GameObject NewItem = Instantiate(ItemObject, PivotsItems[j]);
			ItemObject NewItemObject = NewItem.GetComponent<ItemObject>();
			NewItemObject.AlbumObject = this;
			NewItemObject.index = j;
			CreatedItem.Add(NewItemObject);
			if (NumberOfItems >= (j + 1) + (WorldIndex * TotalItemsPerWorld))
			{
				ItemCount++;
				NewItemObject.ActiveElements.SetActive(true);
				NewItemObject.InactiveElements.SetActive(false);
				if (isItFirst)
				{
					// The sprite sheet for a world is loaded once, and only when at least one item
					// there is unlocked. It has to contain at least TotalItemsPerWorld sprites, in
					// item order.
					itemImages = Resources.LoadAll<Sprite>("KleptoItems/KB_Objects_Area" + (WorldIndex + 1));
					isItFirst = false;
				}
				NewItemObject.ItemImage.sprite = itemImages[j];
				NewItemObject.DescriptionText = GameControll.instance.dataBase.getItemDesText("AlbumItemDescription_" + ((j + 1) + (WorldIndex * TotalItemsPerWorld)));
				NewItemObject.Unlocked = true;
			}
			else
			{
				NewItemObject.ActiveElements.SetActive(false);
				NewItemObject.InactiveElements.SetActive(true);
				NewItemObject.Unlocked = false;
			}
		}
		// Clears any highlight left on the new slots, at the stored SelectedItem index, and
		// empties the description text.
		deselectItems();

		TotalItemsText.text = ItemCount + "/" + TotalItemsPerWorld;
	}

	/// <summary>
	/// Method for cleaning the album, creatin the random object and catting every single cat on album.
	/// </summary>
	/// <param name="isItNewCat"> Bool to check if it has a new cat member.</param>
	public void SetUpCats(bool isItNewCat)
	{
		// Clean album on every update.
		if (CreatedCats.Count != 0)
		{
			// Old entries are destroyed first, so repeated calls rebuild the album rather than
			// piling up duplicates.
			cleanCatsAlbum();
		}

		// Restart number of cats.
		catsCount = 0;

		// Random cat space
		createRandom(isItNewCat);

		List<GameControll.Cat> CatsUnlocked = new List<GameControll.Cat>();
		List<GameControll.Cat> CatsForSale = new List<GameControll.Cat>();
		List<GameControll.Cat> CatsLocked = new List<GameControll.Cat>();
		List<GameControll.Cat> finalList = new List<GameControll.Cat>();

		List<int> ListOfIndexes = new List<int>();

		// A selection that falls back to cat 0 during this build is drawn by a rebuild after it.
		int StoredSelectedCat = PlayerPrefs.GetInt("SelectedCat");

		// Cats Availability Check
		for (int i = 0; i < GameControll.instance.Cats.Length; i++)
		{
			for (int j = 0; j < GameControll.instance.Cats.Length; j++)
			{
				if (i == GameControll.instance.Cats[j].OrderIndex) // Check if it's the correct cat, because NOT all cats are created
				{
					if (GameControll.instance.Cats[j].Status == (int)GameControll.CatStatus.UNLOCKED)
					{
						CatsUnlocked.Add(GameControll.instance.Cats[j]);
					}
					if (GameControll.instance.Cats[j].Status == (int)GameControll.CatStatus.AVAIBLE)
					{
						CatsForSale.Add(GameControll.instance.Cats[j]);
					}
					if (GameControll.instance.Cats[j].Status == (int)GameControll.CatStatus.LOCKED)
					{
						CatsLocked.Add(GameControll.instance.Cats[j]);
					}
				}
			}
		}

		// Display order is status 2 first, then status 0, then status 1. Each group keeps
		// OrderIndex order.
		finalList.AddRange(CatsUnlocked);      // Cats Unlocked
		finalList.AddRange(CatsLocked);
		finalList.AddRange(CatsForSale);   // Cats Available to buy with prize

		// Position cats
		for (int i = 0; i < finalList.Count; i++)
		{
			// Maps each listed cat back to its index in Cats by matching Name, so names are
			// expected to be unique. A duplicate name would add more than one index and shift
			// every later cat.
			for (int j = 0; j < GameControll.instance.Cats.Length; j++)
			{
				if (finalList[i].Name == GameControll.instance.Cats[j].Name)
				{
					ListOfIndexes.Add(j);
				}
			}
		}

		for (int i = 0; i < finalList.Count; i++)
		{
			if (GameControll.instance.Cats[ListOfIndexes[i]].isSpecial)
			{
				System.DateTime hoje = System.DateTime.Now;
				System.TimeSpan result = GameControll.instance.Cats[ListOfIndexes[i]].offerLimit - hoje;

				// Exclusive cats appear only while their offer is running, or after it ends if
				// already unlocked (status 2). Any others are skipped, yet still counted in the
				// total below.
				if (result > System.TimeSpan.Zero)
				{
					if (result.Days < 1)
					{
						// Under a day, anything up to 1 hour reads as "1" with the last character
						// of the Time_Hours text removed (the singular form); e.g. 5h 20m shows
						// "5" plus that text.
						if (result.Hours <= 1)
						{
							esclusiveTime = "1" + " " + GameControll.instance.dataBase.getInGameText("Time_Hours").Remove(GameControll.instance.dataBase.getInGameText("Time_Hours").Length - 1);
						}
						else
						{
							esclusiveTime = result.Hours + " " + GameControll.instance.dataBase.getInGameText("Time_Hours");
						}
					}
					else
					{
						// For a day or longer only whole days are shown, e.g. 2 days 7 hours shows
						// "2" followed by the days text, with no space between them.
						esclusiveTime = result.Days + GameControll.instance.dataBase.getInGameText("days");
					}
					createCatForAlbum(i, ListOfIndexes[i], isItNewCat);
				}
				// If is out of time but still unlocked.
				else if (result < System.TimeSpan.Zero && GameControll.instance.Cats[ListOfIndexes[i]].Status == (int)GameControll.CatStatus.UNLOCKED)
				{
					createCatForAlbum(i, ListOfIndexes[i], isItNewCat);
				}
			}
			else
			{
				createCatForAlbum(i, ListOfIndexes[i], isItNewCat);
			}
		}
		// Update indicator of total cats availables
		TotalCatsText.text = catsCount + "/" + finalList.Count;

		if (PlayerPrefs.GetInt("SelectedCat") != StoredSelectedCat)
		{
			SetUpCats(false);
		}
	}

	/// <summary>
	/// Method for creating one cat on the album.
	/// </summary>
	/// <param name="CatNumber">  The index of the element, helping to position the cat correcly.</param>
	/// <param name="CatOrder">  The index of the element based on the their order created on database</param>
	/// <param name="isItNewCat"> Bool to check if it has a new cat member.</param>
	public void createCatForAlbum(int CatNumber, int CatOrder, bool isItNewCat)
	{
		// Highest level reached by the player.
		int MaxLevel = SqlQuery.getMaxLevel();

		// Create the cat GameObject, then make it child to it's parent pivot, then spawn it on the parent anchor position even if has rejusted to fit the in screen. 
		GameObject NewCat = Instantiate(CatObject, Pivots[(CatNumber + 1)]);
		AlbumCatItem NewCatObject = NewCat.GetComponent<AlbumCatItem>();
		NewCatObject.AlbumObject = this;
		// index to click functions
		NewCatObject.index = GameControll.instance.Cats[CatOrder].UIIndex;
		//Add to the creted cat list.
		CreatedCats.Add(NewCatObject);
		// Set the name
		NewCatObject.Name.text = GameControll.instance.Cats[CatOrder].Name;
		// set the sprite to cat photo
		NewCatObject.PhotoContainder.sprite = Resources.Load<Sprite>("KleptoPhotos/Cat_" + GameControll.instance.Cats[CatOrder].UIIndex);

		// Disable or Enable cat info based on their status.
		if (MaxLevel >= GameControll.instance.Cats[CatOrder].UnlockLevel || unlockAllCats == true)
		{
			// Free cats that reach their unlock level become unlocked here and are added to
			// avaibleCats; other cats turn buyable unless they are already unlocked.
			if (GameControll.instance.Cats[CatOrder].isItFree == true && GameControll.instance.Cats[CatOrder].Status != (int)GameControll.CatStatus.UNLOCKED)
			{
				GameControll.instance.Cats[CatOrder].Status = (int)GameControll.CatStatus.UNLOCKED;
				GameControll.instance.avaibleCats.Add(GameControll.instance.Cats[CatOrder].UIIndex);
			}
			else if (GameControll.instance.Cats[CatOrder].isItFree == false && GameControll.instance.Cats[CatOrder].Status != (int)GameControll.CatStatus.UNLOCKED)
			{
				GameControll.instance.Cats[CatOrder].Status = (int)GameControll.CatStatus.AVAIBLE;
			}

			// Save the data after the check
			if (!unlockAllCats)
			{
				GameControll.instance.SaveCatStatus();
			}

			if (GameControll.instance.Cats[CatOrder].Status == (int)GameControll.CatStatus.AVAIBLE)  // Check if it's a bought cat   
			{
				NewCatObject.PrizeElement.SetActive(true);      // Setting all prize elements.
				NewCatObject.Price = GameControll.instance.Cats[CatOrder].Price;
				NewCatObject.PrizeText.text = "" + GameControll.instance.Cats[CatOrder].Price;
				NewCatObject.Available = true;
			}
			else if (GameControll.instance.Cats[CatOrder].Status == (int)GameControll.CatStatus.UNLOCKED)       // Check if it's an unlocked cat
			{
				NewCatObject.Available = true;
				NewCatObject.Unlocked = true;
				NewCatObject.PhotoContainder.color = NormalColor;
				if (GameControll.instance.Cats[CatOrder].notificationStatus != (int)GameControll.NotificationStatus.SEEN)
				{
					NewCatObject.NotificationObject.SetActive(true);
				}
				catsCount++;
			}

			// If the stored selection points at a cat that is not unlocked, it falls back to
			// UIIndex 0; SetUpCats rebuilds the whole album once the current build ends.
			if (GameControll.instance.Cats[CatOrder].Status != (int)GameControll.CatStatus.UNLOCKED && GameControll.instance.Cats[CatOrder].UIIndex == PlayerPrefs.GetInt("SelectedCat"))
			{
				PlayerPrefs.SetInt("SelectedCat", 0);
			}

			if (GameControll.instance.Cats[CatOrder].UIIndex == PlayerPrefs.GetInt("SelectedCat"))
			{
				// The crown is shown in colour only when random selection is off, or when a
				// purchase has just been made (isItNewCat).
				if (PlayerPrefs.GetInt("RandomSelectionActive") == 0 || isItNewCat)
				{
					NewCatObject.Crown.GetComponent<Image>().sprite = crownSprite;
					NewCatObject.IndicadorOne.color = SelectedColor;
					NewCatObject.IndicadorTwo.color = SelectedColor;
				}
				else
				{
					NewCatObject.Crown.GetComponent<Image>().sprite = crownBW;
				}
			}
			else
			{
				NewCatObject.Crown.GetComponent<Image>().sprite = crownBW;
			}

			// Check if cat is an exclusive and if it's still time to buy her or she's already unlocked.
			if (GameControll.instance.Cats[CatOrder].isSpecial && GameControll.instance.Cats[CatOrder].Status != (int)GameControll.CatStatus.UNLOCKED)
			{
				NewCatObject.ExclusiveElements.SetActive(true);
				NewCatObject.ExclusiveText.text = GameControll.instance.dataBase.getInGameText("ExclusiveBanner");
				NewCatObject.TimerText.text = esclusiveTime;
			}
			else
			{
				NewCatObject.ExclusiveElements.SetActive(false);
			}
		}
		else
		{
			NewCatObject.LevelUnockElements.SetActive(true);
			NewCatObject.LevelUnlockNumber.text = "" + GameControll.instance.Cats[CatOrder].UnlockLevel;
			NewCatObject.LevelUnlockText.text = GameControll.instance.dataBase.getInGameText("status");
			NewCatObject.Available = false;
			NewCatObject.Unlocked = false;
			NewCatObject.Crown.GetComponent<Image>().sprite = crownBW;
		}

		NewCatObject.isItRandomSpace = false;
	}

	/// <summary>
	/// Method to create a random slot at first position of album.
	/// </summary>
	public void createRandom(bool isItNewCat)
	{
		GameObject NewCat = Instantiate(CatObject, Pivots[0]);
		AlbumCatItem NewCatObject = NewCat.GetComponent<AlbumCatItem>();
		NewCatObject.AlbumObject = this;
		// 9999 marks the random slot so it cannot be confused with a real cat's UIIndex.
		NewCatObject.index = 9999; // random avaible
		CreatedCats.Add(NewCatObject);
		NewCatObject.Name.text = GameControll.instance.dataBase.getInGameText("randomText");

		NewCatObject.Available = true;
		NewCatObject.Unlocked = true;
		NewCatObject.RandomElement.SetActive(true);
		NewCatObject.isItRandomSpace = true;

		// The random slot is highlighted only when random mode is on and no new cat was just
		// bought; a purchase shifts the highlight to the bought cat.
		if (PlayerPrefs.GetInt("RandomSelectionActive") == 1 && !isItNewCat)
		{
			NewCatObject.Crown.GetComponent<Image>().sprite = crownSprite;
			NewCatObject.IndicadorOne.color = SelectedColor;
			NewCatObject.IndicadorTwo.color = SelectedColor;
		}
		else
		{
			NewCatObject.Crown.GetComponent<Image>().sprite = crownBW;
			NewCatObject.IndicadorOne.color = NormalColor;
			NewCatObject.IndicadorTwo.color = NormalColor;
		}
	}

	/// <summary>
	/// Clean all cat objects to prepare to update the album.
	/// </summary>
	public void cleanCatsAlbum()
	{
		for (int i = 0; i < CreatedCats.Count; i++)
		{
			Destroy(CreatedCats[i].gameObject);
		}
		CreatedCats.Clear();
	}

	public void cleanItemsAlbum()
	{
		for (int i = 0; i < CreatedItem.Count; i++)
		{
			Destroy(CreatedItem[i].gameObject);
		}
		CreatedItem.Clear();
	}

	#endregion

	#region Buttons Methods
	/// <summary>
	/// This method try to change tab menu to Cats containder.
	/// </summary>
	public void ChangeTabToCats()
	{
		if (CanPressTheCatsButton)
		{
			TittleText.text = GameControll.instance.dataBase.getInGameText("Scrapbook_Title");
			// Sibling order sets draw order: the tab moved last is drawn on top, which is how the
			// active tab appears in front.
			ItemsButton.transform.SetAsFirstSibling();
			ProgressButton.transform.SetAsFirstSibling();
			CatsButton.transform.SetAsLastSibling();
			CatsButtonImage.sprite = ActiveSprite;
			ItemsButtonImage.sprite = InactiveSprite;
			CanPressTheCatsButton = false;
			CanPressTheItemsButton = true;
			CanPressTheProgressButton = true;
			ItemsContainer.SetActive(false);
			CatsContainer.SetActive(true);
			ProgressContainer.SetActive(false);
			updateWorldButtons(false);
			deselectItems();
		}
	}

	/// <summary>
	///  This method try to change tab menu to Items containder.
	/// </summary>
	public void ChangeTabToItems()
	{
		if (CanPressTheItemsButton)
		{
			TittleText.text = GameControll.instance.dataBase.getInGameText("Scrapbook_Title");
			CatsButton.transform.SetAsFirstSibling();
			ProgressButton.transform.SetAsFirstSibling();
			ItemsButton.transform.SetAsLastSibling();
			CatsButtonImage.sprite = InactiveSprite;
			ItemsButtonImage.sprite = ActiveSprite;
			CanPressTheCatsButton = true;
			CanPressTheProgressButton = true;
			CanPressTheItemsButton = false;
			ItemsContainer.SetActive(true);
			CatsContainer.SetActive(false);
			ProgressContainer.SetActive(false);
			updateWorldButtons(true);
			if (!AlreadySetUpItems)
			{
				// Items are built only the first time; ChangeWorld rebuilds them whenever the
				// world changes.
				SetUpItems();
				AlreadySetUpItems = true;
			}
		}
	}

	public void ChangeTabToProgress()
	{
		if (CanPressTheProgressButton)
		{
			TittleText.text = GameControll.instance.dataBase.getInGameText("Scrapbook_Progress");
			CanPressTheProgressButton = false;
			CanPressTheCatsButton = true;
			CanPressTheItemsButton = true;
			ItemsContainer.SetActive(false);
			CatsContainer.SetActive(false);
			ProgressContainer.SetActive(true);
			updateWorldButtons(false);
			CatsButton.transform.SetAsFirstSibling();
			ItemsButton.transform.SetAsFirstSibling();
			ProgressButton.transform.SetAsLastSibling();
			CatsButtonImage.sprite = InactiveSprite;
			ItemsButtonImage.sprite = InactiveSprite;
			setUpProgress();
		}
	}

	public void setUpProgress()
	{
		// The progress animation runs once per controller, so later visits keep the fill from the
		// first visit.
		if (!AlreadySetUpProgress)
		{
			int NumberOfObjects = SqlQuery.getMaxLevel();

			// Progress is max level over total playable levels, e.g. 45/180 gives 0.25 for both
			// the fill and the slider.
			float complete = (float)NumberOfObjects / (float)GameControll.instance.numberPlayableLevelsInGame;
			//Animate to progress value 
			DOTween.To(() => ProgressObjects.fillAmount, x => ProgressObjects.fillAmount = x, complete, 1.5f).SetEase(Ease.OutBack);
			ProgressObjectsSlider.DOValue(complete, 1.5f).SetEase(Ease.OutBack);

			AlreadySetUpProgress = true;
		}
	}

	public void updateWorldButtons(bool state)
	{
		for (int i = 0; i < worldButons.Length; i++)
		{
			worldButons[i].SetActive(state);
		}
	}

	public void ChangeWorld(int index)
	{
		WorldIndex = index;

		for (int i = 0; i < worldButons.Length; i++)
		{
			if (i == index)
			{
				worldButons[i].transform.SetAsLastSibling();
			}
			else
			{
				worldButons[i].transform.SetAsFirstSibling();
			}
		}
		SetUpItems();
	}

	/// <summary>
	/// This method try to open the Cat Infomation window.
	/// </summary>
	/// <param name="id"> The index of the cat, can be used to fetch the database.</param>
	public void OpenInfoWindow(int id)
	{
		for (int i = 0; i < GameControll.instance.Cats.Length; i++)
		{
			if (GameControll.instance.Cats[i].UIIndex == id)
			{
				GameControll.instance.Cats[i].notificationStatus = (int)GameControll.NotificationStatus.SEEN;
				GameControll.instance.SaveCatNotificationStatus();
			}
		}

		UINotifications.checkNotifications();

		InfoWindow.GetComponent<WindowAnimation>().ShowWindow();
		InfoWindow.GetComponent<CatInfoWindow>().SetUpWindow(id);
	}

	/// <summary>
	/// This method try to open the Cat sell window.
	/// </summary>
	/// <param name="id"> The index of the cat, can be used to fetch the database.</param>
	/// <param name="price"> Variable to enter the value of the cat.</param>
	public void OpenSellWindow(int id, int price)
	{
		catToBuy = id;
		catPrize = price;
		buyCatWindow.ShowWindow();
	}

	/// <summary>
	/// This method try to open the shop window.
	/// </summary>
	public void OpenShopWindow()
	{
		shopWindow.ShowWindow();
	}

	// Unlock All cats for testing purpose.
	public void UnclockAllCats()
	{
		for (int i = 0; i < GameControll.instance.Cats.Length; i++)      // Unlock All Cats
		{
			GameControll.instance.Cats[i].Status = (int)GameControll.CatStatus.UNLOCKED;
		}
		unlockAllCats = true;
		SetUpCats(false);
	}

	public void OpenAlbum(bool isItCats)
	{
		if (isItCats)
		{
			// Forces the tab flag so the switch runs even when that tab is already the current
			// one, rebuilding its state.
			CanPressTheCatsButton = true;
			ChangeTabToCats();
		}
		else
		{
			CanPressTheItemsButton = true;
			ChangeTabToItems();
		}
		gameObject.GetComponent<WindowAnimation>().ShowWindow();
	}

	/// <summary>
	/// This method try to buy the cat.
	/// </summary>
	public void BuyCat()
	{
		for (int i = 0; i < GameControll.instance.Cats.Length; i++)
		{
			if (GameControll.instance.Cats[i].UIIndex == catToBuy)
			{
				// Withdraw the cat value
				PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") - catPrize);
				GiftsManager.Instance.coinsText.text = string.Empty + PlayerPrefs.GetInt("coins");

				GameControll.instance.Cats[i].Status = (int)GameControll.CatStatus.UNLOCKED;

				GameControll.instance.avaibleCats.Add(GameControll.instance.Cats[i].UIIndex);
				GameControll.instance.SaveCatStatus();

				// A bought cat is marked unseen so the badge appears until its info window is
				// opened.
				GameControll.instance.Cats[i].notificationStatus = (int)GameControll.NotificationStatus.UNSEEN;
				GameControll.instance.SaveCatNotificationStatus();

				UINotifications.checkNotifications();

				PlayerPrefs.SetInt("SelectedCat", catToBuy);
				CatParticuleObject.SetActive(true);
				CatPickUp.ClaimCat(catToBuy, GameControll.instance.Cats[i].Name);
				// True keeps the colour crown on the bought cat rather than on the random slot.
				SetUpCats(true);
			}
		}
		buyCatWindow.HideWindow();
	}

	public void viewDescription(int index)
	{
		if (CreatedItem[index].Unlocked)
		{
			int PreviousItem = PlayerPrefs.GetInt("SelectedItem");

			// Tapping the item that is already selected clears the selection. FirstClick makes the
			// first tap select it even when it matches the stored index.
			if (index == PlayerPrefs.GetInt("SelectedItem") && !FirstClick)
			{
				ItemDescription.text = string.Empty;
				CreatedItem[PreviousItem].IndicadorOne.color = NormalColor;
				CreatedItem[PreviousItem].IndicadorTwo.color = NormalColor;
				CreatedItem[PreviousItem].Background.color = NormalColor;
				FirstClick = true;
			}
			else
			{
				ItemDescription.text = string.Empty;
				CreatedItem[PreviousItem].IndicadorOne.color = NormalColor;
				CreatedItem[PreviousItem].IndicadorTwo.color = NormalColor;
				CreatedItem[PreviousItem].Background.color = NormalColor;
				PlayerPrefs.SetInt("SelectedItem", index);
				ItemDescription.text = CreatedItem[index].DescriptionText;
				CreatedItem[index].IndicadorOne.color = SelectedColor;
				CreatedItem[index].IndicadorTwo.color = SelectedColor;
				CreatedItem[index].Background.color = SelectedBackgroundColor;
				CreatedItem[index].ActiveElements.transform.DOPunchScale(Vector3.one * 0.05f, 0.5f, 10, 5f);
				FirstClick = false;
			}
		}
	}

	#endregion
}
