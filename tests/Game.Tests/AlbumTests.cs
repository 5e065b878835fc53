/*
 * Checks the album's cat slots, tabs, item list and progress bar, and the info, buy and shop
 * windows that a cat slot opens. Each test starts from GameTest's fresh game and empty data
 * folder. It seeds progress with PassLevels or PlayerPrefs, runs command lines such as "load map",
 * "tap Component.Method args" and "wait seconds", then reads scene objects by path and saved keys
 * back. Slots and Slot find the cat slots again on every call, so they see the list as rebuilt
 * after a purchase or a reload. Tests that call Engine.Reset and load the map again show that a
 * change was saved, not only applied to the live scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class AlbumTests : GameTest
	{
		/// <summary>
		/// Results come in the child order of CatsContainer, so the array order is the order the
		/// album shows.
		/// </summary>
		static AlbumCatItem[] Slots() { return Obj("Album/CatsContainer").GetComponentsInChildren<AlbumCatItem>(); }

		/// <summary>
		/// First throws when no slot has that name, so a cat hidden from the album fails the test
		/// at this call rather than giving null.
		/// </summary>
		static AlbumCatItem Slot(string name) { return Slots().First(s => s.Name.text == name); }

		[Fact]
		public void AlbumListsRandomThenUnlockedThenLockedThenForSale()
		{
			// Nine passed levels make level 10 the furthest reached, and the assertions below
			// expect three cats unlocked at that point.
			PassLevels(9);
			// The 0.7 s wait lets the album's opening scale finish, so the scale read at the end
			// is 1.
			Run("load map", "tap AlbumController.OpenAlbum true", "wait 0.7");
			// The whole sequence is compared, so this fixes both which nine slots exist and their
			// order.
			Assert.Equal(new[] { "Random", "Mittens", "Whiskers", "Shadow", "Pumpkin", "Ginger", "Pepper", "Luna", "Snowball" }, Slots().Select(s => s.Name.text));
			Assert.True(Slot("Shadow").Unlocked);
			Assert.Equal((int)GameControll.CatStatus.UNLOCKED, PlayerPrefs.GetInt("CatStatus2"));
			// Pumpkin, still locked, shows 17 as the level that unlocks it, and Snowball, for
			// sale, shows its price of 2000.
			Assert.Equal("17", Slot("Pumpkin").LevelUnlockNumber.text);
			Assert.Equal("2000", Slot("Snowball").PrizeText.text);
			Assert.Equal("3/9", Text("Album/TotalCatsText"));
			Assert.Equal(1f, Scale("MapCanvas/Album"));
		}

		[Fact]
		public void SelectedCatWearsTheColourCrown()
		{
			// Random selection is switched off, so SelectedCat 0 alone decides which slot gets the
			// colour crown, and the Random slot stays grey.
			PlayerPrefs.SetInt("RandomSelectionActive", 0);
			PlayerPrefs.SetInt("SelectedCat", 0);
			Run("load map");
			Assert.Equal("crownColour", Slot("Mittens").Crown.GetComponent<Image>().sprite.name);
			Assert.Equal("crownGrey", Slot("Random").Crown.GetComponent<Image>().sprite.name);
		}

		[Fact]
		public void SelectedCatForSaleFallsBackToMittensWithEachCatOnce()
		{
			// With 17 levels passed, the furthest level is 18. SelectedCat 3 then names a cat the
			// player does not own.
			PassLevels(17);
			PlayerPrefs.SetInt("RandomSelectionActive", 0);
			PlayerPrefs.SetInt("SelectedCat", 3);
			Run("load map");
			// The fallback to Mittens is written back to PlayerPrefs as well as shown on the
			// slots.
			Assert.Equal(0, PlayerPrefs.GetInt("SelectedCat"));
			Assert.Equal(9, Slots().Length);
			// A distinct count equal to the length catches the fallback adding Mittens a second
			// time.
			Assert.Equal(9, Slots().Select(s => s.Name.text).Distinct().Count());
			Assert.Equal("crownColour", Slot("Mittens").Crown.GetComponent<Image>().sprite.name);
		}

		[Fact]
		public void EachTabShowsItsContainerAndComesToTheFront()
		{
			// OpenAlbum false opens on the Items tab, as the next asserts show.
			Run("load map", "tap AlbumController.OpenAlbum false");
			Transform tabs = Obj("Album/Tabs").transform;
			// Sibling order is draw order in Unity UI, so the chosen tab's button sits at index 2
			// to be drawn over the others.
			Assert.Equal("ItemsButton", tabs.GetChild(2).name);
			Assert.NotNull(Obj("Album/ItemsContainer"));
			// Only the chosen tab's container can be found. The others give null from Find.
			Assert.Null(Obj("Album/CatsContainer"));
			Run("tap AlbumController.ChangeTabToCats");
			Assert.Equal("CatsButton", tabs.GetChild(2).name);
			Assert.NotNull(Obj("Album/CatsContainer"));
			Run("tap AlbumController.ChangeTabToProgress");
			Assert.Equal("ProgressButton", tabs.GetChild(2).name);
			Assert.NotNull(Obj("Album/ProgressContainer"));
			Assert.Null(Obj("Album/ItemsContainer"));
		}

		[Fact]
		public void ItemsUpToTheFurthestLevelAreUnlockedAndShowTheirDescription()
		{
			// With 74 levels passed, the furthest level is 75. The first world shown counts 70/70,
			// and after ChangeWorld 1 only items 0 to 4 are unlocked, item 4 being the level 75
			// keepsake.
			PassLevels(74);
			Run("load map", "tap AlbumController.OpenAlbum false");
			Assert.Equal("70/70", Text("Album/TotalItemsText"));
			Run("tap AlbumController.ChangeWorld 1");
			Assert.Equal("5/70", Text("Album/TotalItemsText"));
			ItemObject[] items = Obj("Album/ItemsContainer").GetComponentsInChildren<ItemObject>();
			Assert.Equal(70, items.Length);
			Assert.True(items[4].Unlocked);
			Assert.False(items[5].Unlocked);

			// Selecting the same item twice toggles it: the first tap sets the orange indicator
			// and the description, the second clears both.
			Run("tap ItemObject#4.SelectItem");
			Assert.Equal("A keepsake found on level 75 of the tower.", Text("Album/ItemDescription"));
			// The Color32 channels 249, 174, 62 are converted to the 0–1 Color range before the
			// compare, hence the cast.
			Assert.Equal((Color)new Color32(249, 174, 62, 255), items[4].IndicadorOne.color);
			Run("tap ItemObject#4.SelectItem");
			Assert.Equal("", Text("Album/ItemDescription"));
			Assert.Equal(Color.white, items[4].IndicadorOne.color);
			// A locked item, index 5, gives no description when selected.
			Run("tap ItemObject#5.SelectItem");
			Assert.Equal("", Text("Album/ItemDescription"));
		}

		[Fact]
		public void ProgressBarFillsToTheFurthestLevel()
		{
			// With 34 levels passed, the furthest level is 35, so the slider is expected at
			// 35/1050 ≈ 0.0333.
			PassLevels(34);
			Run("load map", "tap AlbumController.OpenAlbum true", "tap AlbumController.ChangeTabToProgress", "wait 1.5");
			// The last argument compares to three decimal places, so float drift in the fill does
			// not fail the check.
			Assert.Equal(35f / 1050f, Get<Slider>("Album/ProgressContainer/ProgressSlider").value, 3);
		}

		[Fact]
		public void UnlockedCatOpensItsInfoWindowAndClearsItsBadge()
		{
			// An unseen notification for cat 0 is what makes both the album badge and the slot's
			// New badge exist after loading.
			PlayerPrefs.SetInt("CatNotification0", (int)GameControll.NotificationStatus.UNSEEN);
			Run("load map");
			Assert.NotNull(Obj("Badges/AlbumBadge"));
			Assert.NotNull(Obj("CatSlot/NewBadge"));
			// SelectCat is called on the slot component directly, not through a tap command.
			Slot("Mittens").SelectCat();
			Run("wait 0.7");
			Assert.Equal("Mittens", Text("CatInfoWindow/catName"));
			Assert.Equal(1f, Scale("MapCanvas/CatInfoWindow"));
			// Opening the info window clears the album badge and sets the saved notification for
			// cat 0 to 0.
			Assert.Null(Obj("Badges/AlbumBadge"));
			Assert.Equal(0, PlayerPrefs.GetInt("CatNotification0"));

			Run("tap CatInfoWindow.ChooseCat");
			Assert.Equal(0, PlayerPrefs.GetInt("RandomSelectionActive"));
			Assert.Equal(0, PlayerPrefs.GetInt("SelectedCat"));
			// The Random slot turns random selection back on at once, with no ChooseCat tap
			// needed.
			Slot("Random").SelectCat();
			Assert.Equal(1, PlayerPrefs.GetInt("RandomSelectionActive"));
		}

		[Fact]
		public void BuyingACatTakesItsPriceUnlocksAndSelectsIt()
		{
			// 2500 coins cover Snowball's 2000 price and leave 500.
			PlayerPrefs.SetInt("coins", 2500);
			Run("load map");
			Slot("Snowball").SelectCat();
			Run("wait 0.7");
			Assert.Equal(1f, Scale("MapCanvas/BuyCatWindow"));
			Run("tap AlbumController.BuyCat");
			Assert.Equal(500, PlayerPrefs.GetInt("coins"));
			Assert.Equal("500", Text("GiftsManager/Coins"));
			// Buying also selects the cat: SelectedCat becomes its index, 7, and the pickup shows
			// its name.
			Assert.Equal(7, PlayerPrefs.GetInt("SelectedCat"));
			Assert.Equal("Snowball", Text("CatPickup/catNameText"));
			Assert.True(Slot("Snowball").Unlocked);
			// Once owned, Snowball moves up to slot 2, right after Random and Mittens.
			Assert.Equal("Snowball", Slots()[2].Name.text);

			// Resetting and loading again shows the purchase was saved: index 7 is in avaibleCats
			// and the slot is unlocked.
			Engine.Reset();
			Run("load map");
			Assert.Contains(7, GameControll.instance.avaibleCats);
			Assert.True(Slot("Snowball").Unlocked);
		}

		[Fact]
		public void ACatForSaleWithoutTheCoinsOpensTheShop()
		{
			// 100 coins are below the 2000 price, so the buy window stays at scale 0, the shop
			// opens and no coins are taken.
			PlayerPrefs.SetInt("coins", 100);
			Run("load map");
			Slot("Snowball").SelectCat();
			Run("wait 0.7");
			Assert.Equal(1f, Scale("MapCanvas/ShopWindow"));
			Assert.Equal(0f, Scale("MapCanvas/BuyCatWindow"));
			Assert.Equal(100, PlayerPrefs.GetInt("coins"));
			// Pumpkin is still locked on a fresh game, so selecting it leaves the info window
			// closed.
			Slot("Pumpkin").SelectCat();
			Run("wait 0.7");
			Assert.Equal(0f, Scale("MapCanvas/CatInfoWindow"));
		}

		[Fact]
		public void ExclusiveCatsShowOnlyDuringTheirOfferUnlessOwned()
		{
			Run("load map");
			// Biscuit, index 8 as CatStatus8 below shows, is left out of the album while no offer
			// runs; Snowball carries the Exclusive label.
			Assert.DoesNotContain(Slots(), s => s.Name.text == "Biscuit");
			Assert.Equal("Exclusive", Slot("Snowball").ExclusiveText.text);
			// An UNLOCKED status for index 8 makes the owned cat show with no offer. Reset and
			// reload make the scene read the new key.
			PlayerPrefs.SetInt("CatStatus8", (int)GameControll.CatStatus.UNLOCKED);
			Engine.Reset();
			Run("load map");
			Assert.True(Slot("Biscuit").Unlocked);
		}

		[Fact]
		public void RandomSelectionPicksAnOwnedCatAtStart()
		{
			// Cat 5 is marked owned while SelectedCat points at unowned cat 3.
			// RandomSelectionActive is never set, yet it is expected on after load.
			PlayerPrefs.SetInt("CatStatus5", (int)GameControll.CatStatus.UNLOCKED);
			PlayerPrefs.SetInt("SelectedCat", 3);
			Run("load map");
			Assert.Equal(1, PlayerPrefs.GetInt("RandomSelectionActive"));
			// The pick is random, so either owned cat, 0 or 5, is accepted.
			Assert.Contains(PlayerPrefs.GetInt("SelectedCat"), new[] { 0, 5 });
		}
	}
}
