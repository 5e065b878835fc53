/*
 * Checks the map's presents, the GiftsManager stocks, world numbering and the achievements window.
 * Each test seeds passed levels, opens the present with a tap and reads PlayerPrefs and the prize
 * circle's children. Engine.Reset followed by another load shows that a present, once given, is
 * remembered in saved data and not paid again. Random gift rolls are read from LastGift and
 * checked by range. One test seeds UnityEngine.Random so its twenty rolls repeat on each run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class GiftTests : GameTest
	{
		/// <summary>
		/// Each present on the prize circle becomes "name:caption" in child order, so a present
		/// with an empty caption reads just "name:".
		/// </summary>
		static string[] PrizeItems()
		{
			return Obj("Prize/Circle").GetComponentsInChildren<CurveAnimation>().Select(c => c.name + ":" + c.caption.text).ToArray();
		}

		[Fact]
		public void GiftAtLevelSixGivesItsCatOnce()
		{
			// Five passed levels make level 6 the furthest. The gift there is Whiskers, cat index
			// 1.
			PassLevels(5);
			Run("load map", "tap MapGifts.ShowPresentWindow", "wait 1.5");
			// The gift unlocks the cat, selects it, shows its pickup and sets FirstWorldReward,
			// all in the same session.
			Assert.Equal((int)GameControll.CatStatus.UNLOCKED, GameControll.instance.Cats[1].Status);
			Assert.Equal(1, PlayerPrefs.GetInt("SelectedCat"));
			Assert.Equal("Whiskers", Text("CatPickup/catNameText"));
			Assert.Equal(1, PlayerPrefs.GetInt("FirstWorldReward"));

			// After Reset the gift must not come again: no CatPickup appears, while the album
			// still shows Whiskers unlocked from saved data.
			Engine.Reset();
			Run("load map", "tap MapGifts.ShowPresentWindow", "wait 1.5");
			Assert.Null(Obj("CatPickup"));
			Assert.True(Obj("Album/CatsContainer").GetComponentsInChildren<AlbumCatItem>().Single(s => s.Name.text == "Whiskers").Unlocked);
		}

		[Fact]
		public void MidWorldGiftIsACouponThatPutsThatLevelsCatsOnSale()
		{
			// Furthest level 17: the gift is a lone coupon with an empty caption, and it puts cat
			// 3, Pumpkin, on sale at 500 coins.
			PassLevels(16);
			Run("load map", "tap MapGifts.ShowPresentWindow", "wait 1.5");
			Assert.Equal(new[] { "CatCupon:" }, PrizeItems());
			Assert.Equal((int)GameControll.CatStatus.AVAIBLE, GameControll.instance.Cats[3].Status);
			AlbumCatItem pumpkin = Obj("Album/CatsContainer").GetComponentsInChildren<AlbumCatItem>().Single(s => s.Name.text == "Pumpkin");
			Assert.Equal("500", pumpkin.PrizeText.text);
		}

		[Fact]
		public void EndOfWorldGiftIsACouponGivenOnce()
		{
			// 34 passed levels reach level 35, the last level of world 0 by the numbering checked
			// in WorldsAreThirtyFiveLevelsLong.
			PassLevels(34);
			Run("load map", "tap MapGifts.ShowPresentWindow", "wait 1.5");
			Assert.Equal(new[] { "CatCupon:" }, PrizeItems());
			// The level the end-of-world gift was paid for is saved as LastCompletedLevel.
			Assert.Equal(35, PlayerPrefs.GetInt("LastCompletedLevel"));
			Engine.Reset();
			Run("load map");
			Assert.Equal(1, PlayerPrefs.GetInt("ThereIsStillApresentHere"));
		}

		[Fact]
		public void LaterMidWorldGiftGivesThreePresentsAndThePopupPutsThemAway()
		{
			// With 51 levels passed, the furthest level is 52. The roll saved in LastGift must lie
			// in 2..9.
			PassLevels(51);
			Run("load map", "tap MapGifts.ShowPresentWindow", "wait 1.5");
			int roll = PlayerPrefs.GetInt("LastGift");
			Assert.InRange(roll, 2, 9);
			// Whatever the roll, three presents are expected, among them 15 minutes of unlimited
			// lives and 10 coins, both paid at once.
			string[] items = PrizeItems();
			Assert.Equal(3, items.Length);
			Assert.Contains("VidasInfinitas:x15 Minutes", items);
			Assert.Contains("Monedas:10", items);
			Assert.Equal(10, PlayerPrefs.GetInt("coins"));
			Assert.Equal("10", Text("GiftsManager/Coins"));
			Assert.Equal(1, PlayerPrefs.GetInt("Unlimited"));
			Assert.NotNull(Obj("Prize/BackGroundPanel"));

			// PutAway removes the popup and its presents. The 1.5 s wait lets the coins label's
			// scale settle back to 1, checked to two decimals.
			Run("tap VFXPickupManager.PutAway", "wait 1.5");
			Assert.Null(Obj("Prize/BackGroundPanel"));
			Assert.Empty(PrizeItems());
			Assert.Equal(1f, Obj("GiftsManager/Coins").transform.localScale.x, 2);

			// With AlreadyRoll set, opening again reuses the saved roll instead of drawing a new
			// one.
			PlayerPrefs.SetInt("AlreadyRoll", 1);
			Run("load map", "tap MapGifts.ShowPresentWindow", "wait 1.5");
			Assert.Equal(roll, PlayerPrefs.GetInt("LastGift"));
		}

		/// <summary>
		/// Run for both mid-world gifts, at furthest levels 17 and 52.
		/// </summary>
		[Theory]
		[InlineData(16)]
		[InlineData(51)]
		public void MidWorldGiftIsGivenOnce(int passed)
		{
			PassLevels(passed);
			Run("load map", "tap MapGifts.ShowPresentWindow", "wait 1.5");
			int coins = PlayerPrefs.GetInt("coins");
			// After Reset, opening the present again shows no Prize window, and coins stay at what
			// the first opening left.
			Engine.Reset();
			Run("load map");
			Assert.Equal(1, PlayerPrefs.GetInt("ThereIsStillApresentHere"));
			Run("tap MapGifts.ShowPresentWindow", "wait 1.5");
			Assert.Null(Obj("Prize"));
			Assert.Equal(coins, PlayerPrefs.GetInt("coins"));
		}

		[Fact]
		public void MidWorldPresentsCanRollTheUnicorn()
		{
			PassLevels(51);
			Run("load map");
			// Seeding Random with 1 makes the twenty rolls the same on every run, so the check
			// that 9 appears is repeatable.
			UnityEngine.Random.InitState(1);
			int[] rolls = new int[20];
			for (int i = 0; i < rolls.Length; i++)
			{
				// LastCompletedLevel is set back to 35 before each opening so the present can be
				// opened again in the same session.
				PlayerPrefs.SetInt("LastCompletedLevel", 35);
				Run("tap MapGifts.ShowPresentWindow", "wait 1.5");
				rolls[i] = PlayerPrefs.GetInt("LastGift");
			}
			Assert.Contains(9, rolls);
			Assert.All(rolls, r => Assert.InRange(r, 2, 9));
		}

		[Fact]
		public void FollowerCoinsFlyToTheCoinsLabel()
		{
			PassLevels(51);
			Run("load map", "tap MapGifts.ShowPresentWindow", "wait 1.5");
			UnlimitedPowerUpController circle = Get<UnlimitedPowerUpController>("Prize/Circle");
			// The coroutine is started by hand with 3 coins. After 1.5 s, the two coins other than
			// pickupCoin must sit exactly on the coins label.
			circle.StartCoroutine(circle.TravelFollowerCoinsCoroutine(3));
			Run("wait 1.5");
			// The true argument includes inactive children, so followers are found even when
			// hidden; pickupCoin itself is filtered out.
			PickupCoinAnimation[] followers = circle.GetComponentsInChildren<PickupCoinAnimation>(true).Where(c => c != circle.pickupCoin).ToArray();
			Assert.Equal(2, followers.Length);
			Assert.All(followers, c => Assert.Equal(Obj("GiftsManager/Coins").transform.position, c.transform.position));
			Assert.True(followers[1].trail.activeSelf && followers[1].shards.activeSelf);
		}

		[Fact]
		public void EachPresentGoesToItsOwnStock()
		{
			Run("load map");
			GiftsManager gifts = GiftsManager.Instance;
			// Each present type with a stock key must add up: giving 2 then 1 leaves 3 under that
			// key. Types whose StockKey is null are skipped.
			foreach (GiftsManager.TypeOfPresent type in Enum.GetValues(typeof(GiftsManager.TypeOfPresent)))
			{
				string key = GiftsManager.StockKey(type);
				if (key != null)
				{
					gifts.GivePresent(type, 2);
					gifts.GivePresent(type, 1);
					Assert.Equal(3, PlayerPrefs.GetInt(key));
				}
			}
			gifts.GivePresent(GiftsManager.TypeOfPresent.Monedas, 25);
			Assert.Equal("25", gifts.coinsText.text);
			// Two 600 s grants of unlimited lives add up to about 1200 s on the LifesDirector
			// timer. 1199 is accepted for time that passes between the calls.
			gifts.GivePresent(GiftsManager.TypeOfPresent.VidasInfinitas, 600);
			gifts.GivePresent(GiftsManager.TypeOfPresent.VidasInfinitas, 600);
			Assert.InRange(Get<TakeTime>("LifesDirector").getActualSeconds(), 1199, 1200);
			Assert.Equal(1, PlayerPrefs.GetInt("Unlimited"));
		}

		[Fact]
		public void WorldsAreThirtyFiveLevelsLong()
		{
			Run("load map");
			// Levels 1 and 35 map to world 0, levels 36 and 70 to world 1, and level 71 to world
			// 2: 35 levels per world, counted from 0.
			Assert.Equal(new[] { 0, 0, 1, 1, 2 }, new[] { 1, 35, 36, 70, 71 }.Select(GameControll.instance.GetWorldNumber));
		}

		[Fact]
		public void AchievementsListEveryCardInTheirDisplayOrder()
		{
			// Five passed levels at three stars each give 15 stars, so the first card reads
			// 15/150.
			PassLevels(5);
			Run("load map", "tap Achievements.ShowWindow");
			Transform cards = Obj("Achievements/Cards").transform;
			Assert.Equal(52, cards.childCount);
			AchivementCard first = cards.GetChild(0).GetComponent<AchivementCard>();
			Assert.Equal("Collect 150 stars.", first.cardDescription.text);
			Assert.Equal("Star collector VII", first.cardTitle.text);
			Assert.Equal("15/150", first.cardCount.text);
			Assert.Equal("1", first.cardID.text);
			// Card 27, passing one level, is already met and reads Complete.
			AchivementCard passed = cards.GetChild(27).GetComponent<AchivementCard>();
			Assert.Equal("Pass 1 level.", passed.cardDescription.text);
			Assert.Equal("Complete", passed.cardCount.text);
			Assert.Equal("5/52", Text("Achievements/totalCount"));
		}

		[Fact]
		public void EachOpeningOfTheAchievementsGivesOneOwedMilestoneGift()
		{
			// 75 passed levels and 50 on Achivement_voodies make a reward owed. This is checked on
			// a new DataBase before the map loads.
			PassLevels(75);
			PlayerPrefs.SetInt("Achivement_voodies", 50);
			Assert.True(new DataBase().availableAchievementReward());
			Run("load map");
			Run("tap Achievements.ShowWindow");
			Assert.Equal("10/10", Text("Achievements/rewardCount"));
			// Each opening pays one milestone: the first pays 100 coins, and waiting again without
			// reopening adds nothing.
			Run("wait 3");
			Assert.Equal(100, PlayerPrefs.GetInt("coins"));
			Assert.Equal(1, PlayerPrefs.GetInt("lastAchievementReward"));
			Assert.NotNull(Obj("Prize/Circle/Monedas"));
			Run("wait 3");
			Assert.Equal(100, PlayerPrefs.GetInt("coins"));

			// Hiding and reopening pays the next 100, after which no reward is owed.
			Run("tap Achievements.HideWindow", "wait 1", "tap Achievements.ShowWindow", "wait 3");
			Assert.Equal(200, PlayerPrefs.GetInt("coins"));
			Assert.False(GameControll.instance.dataBase.availableAchievementReward());
		}

		[Fact]
		public void PassLevelsAchievementsCountTheLevelsPassed()
		{
			// Only level 30 is saved, and the achievement reads 1/30, so it counts saved levels,
			// not the level number.
			SqlQuery.saveLevel(30, 3, 1000, false);
			Run("load map");
			Assert.Equal("1/30", Data.achivementStatus(4));
		}
	}
}
