/*
 * Tests the map's store and its side effects. Pack reads the store controller's product list by
 * reflection. Pay selects a product and a coin amount with tap commands, then completes a test
 * payment through StandardPurchasingModule. Each test then checks the saved prefs, the store and
 * HUD labels, the unlimited-lives timer and the analytics events. Output routes Console.Out into a
 * buffer so purchase, revenue and refusal lines can be asserted. The later tests check the
 * reminders in LocalNotificationAndroid.Scheduled and the Firebase user id across restarts made by
 * Engine.Reset followed by Commands.Start.
 */
using System;
using System.IO;
using System.Linq;
using Firebase.Analytics;
using Host;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class StoreTests : GameTest
	{
		/// <summary>
		/// These are the prefs keys of the eight power-up stocks, in the order the grant table
		/// compares them: the five HUD power-ups, then bombs, arrows and boxes.
		/// </summary>
		static readonly string[] powerUps = { "BlockPowerUp", "RowPowerUp", "ColPowerUp", "AreaPowerUp", "ColorPowerUp", "NumberBombsPowers", "NumberArrowPowers", "NumberBoxesPowers" };

		static SellItemIAP_Promo Seller() { return Get<SellItemIAP_Promo>("MapCanvas/Store"); }

		// The n-th product the store sells, numbered as GameControll's packNcost: 1-4 the promos,
		// 5-8 the bundles, 9-15 the coin packs, 16 the special roulette, 17 the DLC pack, 18 the time offer.
		static Product Pack(int n)
		{
			// Reaches the private m_StoreController field, then the products list behind
			// store.products. Because n counts from 1, Pack(1) is list index 0.
			IStoreController store = (IStoreController)SceneBuilder.Get(Seller(), "m_StoreController");
			return ((System.Collections.Generic.List<Product>)SceneBuilder.Get(store.products, "products"))[n - 1];
		}

		// A store label, inactive ones included.
		static Text Label(string path) { return Obj("MapCanvas/Store").transform.Find(path).GetComponent<Text>(); }

		/// <summary>
		/// Returns the unlimited-lives seconds still left as the lives director counts them; it
		/// stays 0 when none were granted.
		/// </summary>
		static int Left() { return Get<TakeTime>("LifesDirector").getActualSeconds(); }

		// What the lines print.
		static string Output(Action run)
		{
			// The old writer is kept so the finally block restores it even when an assertion
			// inside the action throws; otherwise later tests would keep writing into this buffer.
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			try { run(); }
			finally { Console.SetOut(console); }
			return output.ToString();
		}

		// The player picks the product with its coins; only the test's own call pays.
		static string Pay(int pack, int coins, int paid = 0)
		{
			Run("tap SellItemIAP_Promo.setItem " + Pack(pack).definition.id, "tap SellItemIAP_Promo.setCant " + coins);
			// A paid value of 0 pays the selected pack. A positive value pays another product,
			// which is how a mismatched payment is tested. In both cases the purchase must answer
			// Complete.
			return Output(() => Assert.Equal(PurchaseProcessingResult.Complete, StandardPurchasingModule.TestPay(Pack(paid > 0 ? paid : pack).definition.id)));
		}

		[Fact]
		public void EveryStoreLabelAndPackCostHasItsProductsPrice()
		{
			Run("load map");
			string[] labels = { "Promos/contentPromos/promo1", "Promos/contentPromos/promo2", "Promos/contentPromos/promo3", "Promos/contentPromos/promo4",
				"Sales/Content/Bundles/bundle1", "Sales/Content/Bundles/bundle2", "Sales/Content/Bundles/bundle3", "Sales/Content/Bundles/bundle4",
				"Sales/Content/Coins/coins1", "Sales/Content/Coins/coins2", "Sales/Content/Coins/coins3", "Sales/Content/Coins/coins4",
				"Sales/Content/Coins/coins5", "Sales/Content/Coins/coins6", "Sales/Content/Coins/coins7", null, "Sales/Content/Specials/DlcOffer/DlcPack", "FlashOffer" };
			// Pack 16 has no label, so its entry is null and only its cost is checked. The cost
			// comes from the GameControll field pack1cost through pack18cost, read by reflection
			// as a float.
			for (int n = 1; n <= 18; n++)
			{
				ProductMetadata price = Pack(n).metadata;
				if (labels[n - 1] != null) Assert.Equal(price.localizedPriceString, Label(labels[n - 1] + "/Price").text);
				Assert.Equal((float)price.localizedPrice, (float)SceneBuilder.Get(GameControll.instance, "pack" + n + "cost"));
			}
			Assert.Equal("USD", GameControll.instance.coin);
			Assert.Equal(Pack(1).metadata.localizedPriceString, Label("OfferWindow/Price").text);
			// The old price is twice the first promo's decimal price, joined to an empty string;
			// for example, 0.99 shows as 1.98.
			Assert.Equal("" + 2 * Pack(1).metadata.localizedPrice, Label("OfferWindow/OldPrice").text);
			Assert.Null(Obj("Bundles/bundle2/OldPrice"));
			Assert.Null(Obj("Bundles/bundle4/OfferImg"));
		}

		[Fact]
		public void PurchaseAnswersUnpaidAndGrantsNothing()
		{
			PlayerPrefs.SetInt("coins", 100);
			Run("load map");
			string id = Pack(12).definition.id;
			// The wait runs inside the captured action, so the failure line logged after sell
			// still lands in the buffer.
			string log = Output(() => Run("tap SellItemIAP_Promo.setItem " + id, "tap SellItemIAP_Promo.setCant 700", "tap SellItemIAP_Promo.sell", "wait 1"));
			Assert.Contains("OnPurchaseFailed: FAIL. Product: '" + id + "', PurchaseFailureReason: PaymentDeclined", log);
			Assert.Equal(100, PlayerPrefs.GetInt("coins"));
			Assert.False(PlayerPrefs.HasKey("Unlimited"));
			Assert.All(powerUps, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
			Assert.Equal(0, Left());
			Assert.DoesNotContain(FirebaseAnalytics.Logged, e => e.name == "StoreBuy");
			Assert.Equal("100", Text("GiftsManager/Coins"));

			// An id that is not in the catalogue fails earlier, at the buy call, and logs a
			// BuyProductID line instead.
			log = Output(() => Run("tap SellItemIAP_Promo.setItem no_such_pack", "tap SellItemIAP_Promo.sell"));
			Assert.Contains("BuyProductID: FAIL.", log);
		}

		[Fact]
		public void PaidCoinPackAddsItsCoinsStartsUnlimitedLivesAndReachesAnalytics()
		{
			PlayerPrefs.SetInt("coins", 100);
			Run("load map", "wait 0.1");
			// Pack 14 with 2500 coins on top of 100 gives 2600, while coinsAux keeps the 100 held
			// before the payment.
			string log = Pay(14, 2500);
			Assert.Equal(2600, PlayerPrefs.GetInt("coins"));
			Assert.Equal(100, PlayerPrefs.GetInt("coinsAux"));
			Assert.Equal(1, PlayerPrefs.GetInt("Unlimited"));
			Assert.Equal(4, PlayerPrefs.GetInt("Lifes"));
			// 2500 coins is at least 700, so unlimited lives start. 28800 seconds is eight hours,
			// and the lower bound of 28790 allows time for the test to run.
			Assert.InRange(Left(), 28790, 28800);
			Assert.True(Obj("LifesDirector/UnlimitedLives") != null);
			Assert.Null(Obj("LifesDirector/Lives"));
			Run("wait 0.25");
			// The store's coin label counts up. At 0.25 s it shows a value between the old and new
			// totals, and by 0.55 s it shows 2600.
			Assert.InRange(int.Parse(Text("MapCanvas/Store/Coins")), 101, 2599);
			Run("wait 0.3");
			Assert.Equal("2600", Text("MapCanvas/Store/Coins"));
			Assert.Equal("2600", Text("GiftsManager/Coins"));
			LoggedEvent buy = FirebaseAnalytics.Logged.Single(e => e.name == "StoreBuy");
			// StoreBuy reports pack 14 as package 7 with cost 858. Whole numbers arrive as long
			// and prices as double, which is why the values are written as 7L and 858.0.
			Assert.Equal(new object[] { 7L, 858.0 }, new[] { buy["Package"], buy["Cost"] });
			LoggedEvent revenue = FirebaseAnalytics.Logged.Single(e => e.name == "ecommerce_purchase");
			Assert.Equal(new object[] { 49.99, "USD", 7L }, new[] { revenue["value"], revenue["currency"], revenue["item_name"] });
			// The revenue line carries the purchase data out of the receipt.
			Assert.Contains("Revenue: 49.99 USD, purchase data: {\"orderId\":", log);
		}

		[Fact]
		public void EachPackGrantsItsPowerUpsAndABoughtPromoIsSwitchedOff()
		{
			PlayerPrefs.SetInt("promo", 1);
			for (int i = 1; i <= 4; i++) PlayerPrefs.SetInt("promo" + i, 1);
			Run("load map");
			// Each pack, the five power-ups it adds and the three bombs, arrows and boxes.
			var table = new (int pack, int each, int bombs)[] { (1, 1, 2), (2, 6, 6), (3, 12, 12), (4, 17, 17),
				(5, 1, 1), (6, 3, 3), (7, 8, 8), (8, 17, 17), (9, 0, 0), (18, 0, 0) };
			foreach (var pack in table)
			{
				// Grants are measured against the stock taken just before each payment, so the
				// stocks can build up across packs without being reset.
				int[] before = powerUps.Select(key => PlayerPrefs.GetInt(key)).ToArray();
				Pay(pack.pack, 0);
				int[] added = powerUps.Select((key, i) => PlayerPrefs.GetInt(key) - before[i]).ToArray();
				Assert.Equal(Enumerable.Repeat(pack.each, 5).Concat(Enumerable.Repeat(pack.bombs, 3)), added);
			}
			// The promos were all switched on before the load; paying for promos 1 to 4 clears
			// each promo flag and the promo key.
			for (int i = 1; i <= 4; i++) Assert.Equal(0, PlayerPrefs.GetInt("promo" + i));
			Assert.Equal(0, PlayerPrefs.GetInt("promo"));
			Assert.False(Obj("MapCanvas/Store").transform.Find("Promos/contentPromos/promo2").gameObject.activeSelf);
		}

		[Fact]
		public void PaidDlcPackAddsADlcHidesItsOfferAndStartsItsTutorial()
		{
			Run("load map");
			Pay(17, 0);
			Assert.Equal(1, PlayerPrefs.GetInt("DLCNumber"));
			Assert.False(Obj("Sales/Content/Specials").transform.Find("DlcOffer").gameObject.activeSelf);
			Assert.True(Obj("TutorialOverlay/DlcImage") != null);
			Assert.Equal(Txt("DLC_tutorial"), Text("TutorialOverlay/Dialog/dialogText"));
			// Paying for pack 17 is reported to analytics as package 9.
			Assert.Contains(FirebaseAnalytics.Logged, e => e.name == "StoreBuy" && (long)e["Package"] == 9);
		}

		[Fact]
		public void PaymentForAnotherThanTheSelectedItemGrantsNothing()
		{
			PlayerPrefs.SetInt("coins", 100);
			Run("load map");
			// Selects pack 12 but pays for pack 13, so no coins, unlimited lives or StoreBuy event
			// follow.
			Pay(12, 700, 13);
			Assert.Equal(100, PlayerPrefs.GetInt("coins"));
			Assert.False(PlayerPrefs.HasKey("Unlimited"));
			Assert.DoesNotContain(FirebaseAnalytics.Logged, e => e.name == "StoreBuy");
		}

		[Fact]
		public void UnderSevenHundredCoinsNoUnlimitedLives()
		{
			Run("load map");
			// Starting from 0 coins, the 699 coins are added, but one short of 700 is too few for
			// unlimited lives.
			Pay(14, 699);
			Assert.Equal(699, PlayerPrefs.GetInt("coins"));
			Assert.False(PlayerPrefs.HasKey("Unlimited"));
			Assert.Equal(0, Left());
		}

		[Fact]
		public void FreeUnlimitedHourIsGivenOnceAndOutlastsARestart()
		{
			Run("load map", "tap SellItemIAP_Promo.unilimitedFreeHours 3600");
			Assert.Equal("claimed", PlayerPrefs.GetString("BugReward"));
			Assert.Equal(1, PlayerPrefs.GetInt("Unlimited"));
			Assert.InRange(Left(), 3590, 3600);
			// Lives are lowered to 2 before the restart, and the same data folder keeps the saved
			// prefs. The second claim must then add no further hour (the timer is still at most
			// 3600) and must not refill lives.
			PlayerPrefs.SetInt("Lifes", 2);
			Engine.Reset();
			Commands.Start(dataFolder);
			Run("load map", "tap SellItemIAP_Promo.unilimitedFreeHours 3600");
			Assert.InRange(Left(), 3590, 3600);
			Assert.Equal(2, PlayerPrefs.GetInt("Lifes"));
		}

		[Fact]
		public void TapRefusesWhatOnlyAPaymentHandsOut()
		{
			Run("load map");
			// Both commands would hand out goods, yet after them the power-up stocks stay at 0,
			// the unlimited timer stays at 0, and the log shows a refusal for giveItems.
			string log = Output(() => Run("tap SellItemIAP_Promo.giveItems " + Pack(8).definition.id, "tap TakeTime.UnlimitedLivesActive 86400"));
			Assert.Contains("refused: SellItemIAP_Promo.giveItems", log);
			Assert.All(powerUps, key => Assert.Equal(0, PlayerPrefs.GetInt(key)));
			Assert.Equal(0, Left());
		}

		[Fact]
		public void UnlimitedLivesShowUntilTheirTimeIsOver()
		{
			// Local clock ticks turned into seconds. The expiry is stored as that number written
			// into a string, here 60 s ahead.
			double now = new TimeSpan(DateTime.Now.Ticks).TotalSeconds;
			PlayerPrefs.SetInt("Unlimited", 1);
			PlayerPrefs.SetInt("Lifes", 2);
			PlayerPrefs.SetString("timeUnlimitedLives", "" + (now + 60));
			Run("load map");
			Assert.NotNull(Obj("LifesDirector/UnlimitedLives"));
			// Moving the expiry 60 s into the past and then opening the lives window is what leads
			// the map to switch unlimited lives off and show the normal lives.
			PlayerPrefs.SetString("timeUnlimitedLives", "" + (now - 60));
			Run("wait 0.1", "tap LifeShowGet.ShowWindow", "wait 0.7");
			Assert.Equal(0, PlayerPrefs.GetInt("Unlimited"));
			Assert.NotNull(Obj("LifesDirector/Lives"));
			Assert.Null(Obj("LifesDirector/UnlimitedLives"));
			Assert.Equal(1f, Scale("MapCanvas/LifesWindow"));
		}

		static LocalNotificationAndroid.Notification[] Reminders() { return LocalNotificationAndroid.Scheduled.ToArray(); }

		/// <summary>
		/// Returns the localised texts key1 to keyn; for example, Texts("rndNotif", 4) gives
		/// rndNotif1 through rndNotif4.
		/// </summary>
		static string[] Texts(string key, int n) { return Enumerable.Range(1, n).Select(i => Txt(key + i)).ToArray(); }

		// Seconds from now to the next time the clock strikes the given hour, as the reminders count them.
		static long SecondsTo(int hour, DateTime now) { return ((hour - now.Hour + 23) % 24 + 1) * 3600 - now.Minute * 60 - now.Second; }

		[Fact]
		public void TutorialStepReachesFirebaseOnceItsCheckIsDone()
		{
			// The step is logged with TutorialID 4 and TutorialName 4_2, and the Firebase user id
			// matches the one saved in prefs.
			Run("load map", "wait 0.1", "tap GameControll.GA_tutorial 4 2");
			Assert.Equal(PlayerPrefs.GetString("analyticsUserId"), FirebaseAnalytics.userId);
			LoggedEvent e = FirebaseAnalytics.Logged.Last();
			Assert.Equal("Tutorial", e.name);
			Assert.Equal("4", e["TutorialID"]);
			Assert.Equal("4_2", e["TutorialName"]);
		}

		[Fact]
		public void EachInstallKeepsItsOwnAnalyticsUserId()
		{
			Run("load map", "wait 0.1");
			string first = FirebaseAnalytics.userId;
			Engine.Reset();
			Commands.Start(dataFolder);
			Run("load map", "wait 0.1");
			Assert.Equal(first, FirebaseAnalytics.userId);
			Engine.Reset();
			// A different data folder starts with prefs of its own, so it acts as a fresh install
			// and gets a new id.
			Commands.Start(Path.Combine(dataFolder, "another install"));
			Run("load map", "wait 0.1");
			Assert.NotEqual(first, FirebaseAnalytics.userId);
		}

		[Fact]
		public void FirstStartSchedulesTheDailyAndInstallReminders()
		{
			DateTime before = DateTime.Now;
			Run("load map");
			DateTime after = DateTime.Now;
			var sent = Reminders();
			Assert.Equal(5, sent.Length);
			Assert.Equal(5, sent.Select(n => n.id).Distinct().Count());
			Assert.Contains(sent[0].message, Texts("dailyNotif", 3));
			// A later clock means fewer seconds to the target hour, so the delay computed from
			// after is the lower bound and the one from before is the upper bound.
			Assert.InRange(sent[0].delaySeconds, SecondsTo(10, after), SecondsTo(10, before));
			Assert.Contains(sent[1].message, Texts("rndNotif", 4));
			Assert.InRange(sent[1].delaySeconds, SecondsTo(19, after), SecondsTo(19, before));
			Assert.Equal(new[] { Txt("notif24"), Txt("notif48"), Txt("notif288") }, sent.Skip(2).Select(n => n.message));
			// The three install reminders fall one, two and three days after the start.
			Assert.Equal(new long[] { 86400, 172800, 259200 }, sent.Skip(2).Select(n => n.delaySeconds));
		}

		[Fact]
		public void SecondStartTheSameDaySchedulesNoCopy()
		{
			Run("load map");
			// Clearing the list leaves only what the second start schedules.
			LocalNotificationAndroid.Scheduled.Clear();
			Run("load map");
			// In the 19 o'clock hour the evening reminder is moved on to the next day's 19:00 on every start.
			if (DateTime.Now.Hour == 19) Assert.InRange(Reminders().Single().delaySeconds, 82800, 86400);
			else Assert.Empty(Reminders());
		}

		[Fact]
		public void JapaneseSystemGetsOnlyTheInstallReminders()
		{
			Application.systemLanguage = SystemLanguage.Japanese;
			// The finally block puts English back, so later tests do not run under a Japanese
			// system language.
			try { Run("load map"); }
			finally { Application.systemLanguage = SystemLanguage.English; }
			Assert.Equal(new long[] { 86400, 172800, 259200 }, Reminders().Select(n => n.delaySeconds));
			Assert.False(PlayerPrefs.HasKey("NotifRew"));
		}

		[Fact]
		public void DailyRemindersComeBackADayLaterButInstallOnesDoNot()
		{
			Run("load map");
			// Yesterday's ticks are stored under both daily date keys, so each daily reminder is
			// due again while the install ones are not.
			string yesterday = "" + DateTime.Now.AddDays(-1).Ticks;
			PlayerPrefs.SetString("dateRew", yesterday);
			PlayerPrefs.SetString("date7", yesterday);
			LocalNotificationAndroid.Scheduled.Clear();
			Run("load map");
			var sent = Reminders();
			Assert.Equal(2, sent.Length);
			Assert.Contains(sent[0].message, Texts("dailyNotif", 3));
			Assert.Contains(sent[1].message, Texts("rndNotif", 4));
		}
	}
}
