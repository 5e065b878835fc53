/*
 * Checks the map's windows: special event, endless, redeem, prize, offers, promos, store, lives
 * and the locked roulette button. Each test seeds PlayerPrefs, the SpecialEvent table or the
 * StackSQL window stack, loads the map, taps and waits. It then reads scales, texts and saved
 * keys. A window's x scale reads 1 when open and 0 when closed once the wait outlasts its tween.
 * Saved times are strings built by SecondsAgo, so a test can place an event any number of seconds
 * in the past.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class MapWindowTests : GameTest
	{
		/// <summary>
		/// DateTime.Now.Ticks turned into a TimeSpan gives seconds from DateTime's zero point.
		/// Subtracting moves that many seconds back, so SecondsAgo(86401) is one second more than a
		/// day ago.
		/// </summary>
		static string SecondsAgo(double seconds) { return "" + (new TimeSpan(DateTime.Now.Ticks).TotalSeconds - seconds); }

		[Fact]
		public void SpecialEventIsHiddenAfterItsDatesAndItsResetRunsOnce()
		{
			PlayerPrefs.SetInt("EventoVisto", 1);
			SqlQuery.Execute("INSERT INTO SpecialEvent (level, stars) VALUES ($0, $1)", 3, 2);
			// On the first load, with the event past its dates, the timer is missing, EventoVisto
			// is deleted and SpecialEvent is emptied.
			Run("load map");
			Assert.Null(Obj("ShowEvent/fTimer"));
			Assert.False(PlayerPrefs.HasKey("EventoVisto"));
			Assert.Equal(0L, SqlQuery.Scalar("SELECT COUNT(*) FROM SpecialEvent"));

			// The same seed is left alone on a second load, so the clearing runs only once.
			PlayerPrefs.SetInt("EventoVisto", 1);
			SqlQuery.Execute("INSERT INTO SpecialEvent (level, stars) VALUES ($0, $1)", 3, 2);
			Run("load map");
			Assert.Equal(1, PlayerPrefs.GetInt("EventoVisto"));
			Assert.Equal(1L, SqlQuery.Scalar("SELECT COUNT(*) FROM SpecialEvent"));
		}

		[Fact]
		public void ClosingTheEventWindowTakesItOffTheWindowStack()
		{
			Run("load map");
			// The window is put on the stack by hand. Closing it sets its availability column to
			// "0", saves EventoVisto and shrinks the window to 0.
			StackSQL.YesAvailable("SE_win");
			Run("tap ShowEvent.closeWindow", "wait 1");
			Assert.Equal("0", StackSQL.getValues("SE_win")[2]);
			Assert.Equal(1, PlayerPrefs.GetInt("EventoVisto"));
			Assert.Equal(0f, Scale("ShowEvent/EventWindow"));
		}

		[Fact]
		public void EndlessWindowLoadsTheBoostersAndGrowsOverSevenTenths()
		{
			PlayerPrefs.SetInt("NumberArrowPowers", 3);
			PlayerPrefs.SetInt("NumberBombsPowers", 2);
			// Booster counts come from PlayerPrefs as the window opens: 3 arrows and 2 bombs.
			Run("load map", "tap ShowEndless.showEndless");
			Assert.Equal("3", Text("EndlessWindow/Boosters/arrowCount"));
			Assert.Equal("2", Text("EndlessWindow/Boosters/bombCount"));
			// At 0.35 s the scale is partway, and at 0.7 s it is fully 1.
			Run("wait 0.35");
			Assert.InRange(Scale("ShowEndless/EndlessWindow"), 0.1f, 0.9f);
			Run("wait 0.35");
			Assert.Equal(1f, Scale("ShowEndless/EndlessWindow"));
		}

		[Fact]
		public void RedeemWindowOpensAndEachCloseButtonDoesItsPart()
		{
			// Three ways to close: hideWindow removes the window, and hideWin after showCanjeador
			// shrinks it to 0.
			Run("load map", "tap ShowCanjeador.openWindow", "wait 0.5");
			Assert.Equal(1f, Scale("ShowCanjeador/RedeemWindow"));
			Run("tap ShowCanjeador.hideWindow", "wait 0.5");
			Assert.Null(Obj("ShowCanjeador/RedeemWindow"));

			Run("tap ShowCanjeador.showCanjeador", "tap ShowCanjeador.hideWin", "wait 0.7");
			Assert.Equal(0f, Scale("ShowCanjeador/RedeemWindow"));

			// hideWinExpired stores "sad_ok" under the key whose name recompensaLink holds, here
			// reward42.
			PlayerPrefs.SetString("recompensaLink", "reward42");
			Run("tap ShowCanjeador.hideWinExpired");
			Assert.Equal("sad_ok", PlayerPrefs.GetString("reward42"));
		}

		[Fact]
		public void RedeemWindowReloadsTheMapThroughTheLoadingScreen()
		{
			PlayerPrefs.SetInt("ChangesFB", 2);
			Run("load map");
			// A reload shows as a new MapCanvas object, hence the reference compare. hideWindow2
			// also drops ChangesFB from 2 to 0.
			GameObject before = Obj("MapCanvas");
			Run("tap ShowCanjeador.hideWindow2");
			Assert.Equal(0, PlayerPrefs.GetInt("ChangesFB"));
			Assert.NotSame(before, Obj("MapCanvas"));

			before = Obj("MapCanvas");
			Run("tap ShowCanjeador.hideWindow3");
			Assert.NotSame(before, Obj("MapCanvas"));
		}

		[Fact]
		public void PrizeWindowShowsItsTitleAndClaimButton()
		{
			Run("load map");
			// Background exists only once the prize window has been shown.
			Assert.Null(Obj("ShowGift/Background"));
			Run("tap ShowGift.show", "wait 0.7");
			Assert.Equal(Txt("prizeUnlocked"), Text("GiftWindow/Tittle"));
			Assert.Equal("Claim", Text("GiftWindow/ButonText"));
			Assert.NotNull(Obj("ShowGift/Background"));
			Assert.Equal(1f, Scale("ShowGift/GiftWindow"));
		}

		[Fact]
		public void WinOfferComesOnceADayAndOpensOnlyWithANetwork()
		{
			// promo1 puts the offer window on the stack at load. Marked unavailable, it stays off
			// on the next load.
			PlayerPrefs.SetInt("promo1", 1);
			Run("load map");
			Assert.Equal(Txt("OfferTitle"), Text("ShowWinOffer/TittleOffer"));
			Assert.Equal("1", StackSQL.getValues("WindowOffer")[2]);
			StackSQL.NoAvailable("WindowOffer");
			Run("load map");
			Assert.Equal("0", StackSQL.getValues("WindowOffer")[2]);
			// Placing WinOffer 86401 s back, one second past a day, brings it back on the next
			// load.
			PlayerPrefs.SetString("WinOffer", SecondsAgo(86401));
			Run("load map");
			Assert.Equal("1", StackSQL.getValues("WindowOffer")[2]);

			Run("tap ShowWinOffer.showWindow2", "wait 0.7");
			// Opening then depends on the live network check: the store's offer window opens with
			// a connection, the error window without one.
			bool online = InternetClass.hasConnection();
			Assert.Equal(online ? 1f : 0f, Scale("Store/OfferWindow"));
			Assert.Equal(online ? 0f : 1f, Scale("MapCanvas/ErrorWindow"));
		}

		[Fact]
		public void FlashOfferCountsDownTenSecondsThenCloses()
		{
			StackSQL.YesAvailable("WindowOffer");
			Run("load map");
			// The timer text counts whole seconds down from 10: 6 after 4 s, and 0 after 10 s,
			// when the window starts closing.
			Assert.Equal("10", Text("FlashOffer/timer"));
			Run("wait 4");
			Assert.Equal("6", Text("FlashOffer/timer"));
			Run("wait 6");
			Assert.Equal("0", Text("FlashOffer/timer"));
			Assert.True(Get<WindowAnimation>("Store/FlashOffer").IsClosed);
			// 0.7 s later the window is gone and its stack entry is off.
			Run("wait 0.7");
			Assert.Null(Obj("Store/FlashOffer"));
			Assert.Equal("0", StackSQL.getValues("WindowOffer")[2]);
		}

		[Fact]
		public void EachPromoShowsItsOwnCountdown()
		{
			PlayerPrefs.SetInt("promo", 1);
			PlayerPrefs.SetInt("promo3", 1);
			// Only promo3's time is saved here, so it reads 8 days while promo1's text stays
			// empty.
			Run("load map", "tap SetPromos.saveTimePromo 3");
			Assert.Equal("Event ends in 8 days", Text("contentPromos/promo3/textoTime"));
			Assert.Equal("", GameObject.Find("Promos").GetComponent<SetPromos>().promo1.GetComponent<TimerBtn>().textoTime.text);
		}

		[Fact]
		public void PromoCountdownTurnsToHoursOnItsLastDayAndStopsAfterAWeek()
		{
			PlayerPrefs.SetInt("promo", 1);
			PlayerPrefs.SetInt("promo2", 1);
			// Activated 6.5 days back (561600 s), the promo has half a day left and reads 12 hr.
			PlayerPrefs.SetString("timeActPromo2", SecondsAgo(6.5 * 86400));
			Run("load map", "tap SetPromos.setTimersPromos");
			TimerBtn timer = GameObject.Find("Promos").GetComponent<SetPromos>().promo2.GetComponent<TimerBtn>();
			Assert.Equal("Event ends in 12 hr", timer.textoTime.text);
			// Moved to 7.1 days back, past a week, setTime(2) disables the timer.
			PlayerPrefs.SetString("timeActPromo2", SecondsAgo(7.1 * 86400));
			timer.setTime(2);
			Assert.False(timer.enabled);
		}

		[Fact]
		public void StoreListKeepsTheOrderOfTheDateRuleAndItsCaptions()
		{
			Run("load map");
			Transform content = Obj("Sales/Content").transform;
			Assert.Equal(new[] { "Coins", "Bundles", "Sale", "Specials" }, new[] { 0, 1, 2, 3 }.Select(i => content.GetChild(i).name));
			Assert.Equal("Store", Text("MapCanvas/Store/tittle"));
			Assert.Equal("King", Text("MapCanvas/Store/OfferTittle4"));
			Assert.Equal("Offer", Text("MapCanvas/Store/offer2"));
			Assert.Equal("Hours", Text("MapCanvas/Store/CoinsHoursText4"));
		}

		[Fact]
		public void LivesWindowOpensBelowFiveLivesAndTheVideoComesBackAfterThreeHours()
		{
			// With 3 lives the window opens. A video ad used 3600 s ago is still blocked: the
			// button is off and its label is at half alpha.
			PlayerPrefs.SetInt("Lifes", 3);
			PlayerPrefs.SetInt("dailyad", 1);
			PlayerPrefs.SetString("timeLifeAd", SecondsAgo(3600));
			Run("load map", "tap LifeShowGet.ShowWindow", "tap LifeShowGet.activeVideoAd", "wait 0.7");
			Assert.Equal(1f, Scale("MapCanvas/LifesWindow"));
			Assert.True(Get<Button>("LifesWindow/BuyLifes").interactable);
			Assert.False(Get<Button>("LifesWindow/VideoAd").interactable);
			Assert.Equal(0.5f, Get<Text>("LifesWindow/VideoAd/Label").color.a);

			// At 10800 s, three hours, activeVideoAd clears dailyad and the button works again.
			PlayerPrefs.SetString("timeLifeAd", SecondsAgo(10800));
			Run("tap LifeShowGet.ShowWindow", "tap LifeShowGet.activeVideoAd");
			Assert.Equal(0, PlayerPrefs.GetInt("dailyad"));
			Assert.True(Get<Button>("LifesWindow/VideoAd").interactable);
		}

		[Fact]
		public void BuyLivesFillsThemForTheirPriceOrOpensTheStore()
		{
			// Refilling from 2 lives costs the 900 shown on the button: 1000 coins become 100,
			// lives become 5, LifesBuy is logged to analytics and the window closes.
			PlayerPrefs.SetInt("coins", 1000);
			PlayerPrefs.SetInt("Lifes", 2);
			Run("load map", "tap LifeShowGet.ShowWindow", "wait 0.7");
			Assert.Equal("900", Text("LifesWindow/BuyLifes/Label"));
			Run("tap BuyLife.Buy", "wait 0.7");
			Assert.Equal(new[] { 100, 5 }, new[] { PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("Lifes") });
			Assert.Equal("100", Text("GiftsManager/Coins"));
			Assert.Contains(Firebase.Analytics.FirebaseAnalytics.Logged, e => e.name == "LifesBuy");
			Assert.Null(Obj("MapCanvas/LifesWindow"));

			// With 100 coins the same buy changes neither value and opens the store instead.
			PlayerPrefs.SetInt("Lifes", 2);
			Run("tap Store.HideWindow", "wait 0.7", "tap LifeShowGet.ShowWindow", "wait 0.7", "tap BuyLife.Buy", "wait 0.7");
			Assert.Equal(new[] { 100, 2 }, new[] { PlayerPrefs.GetInt("coins"), PlayerPrefs.GetInt("Lifes") });
			Assert.Equal(1f, Scale("MapCanvas/Store"));
		}

		[Fact]
		public void FullLivesLightTheCounterInsteadOfOpeningTheWindow()
		{
			// At 5 lives, ShowWindow lights FullSign and leaves the window at scale 0.
			PlayerPrefs.SetInt("Lifes", 5);
			Run("load map", "tap LifeShowGet.ShowWindow", "wait 0.7");
			Assert.NotNull(Obj("LifesCounter/FullSign"));
			Assert.Equal(0f, Scale("MapCanvas/LifesWindow"));
		}

		[Fact]
		public void LockedButtonShinesAndShakesAndOpensOnceUnlocked()
		{
			Run("load map");
			RouletteButtonController button = Get<RouletteButtonController>("MapButtons/RouletteButton");
			// unlockLvl is set by name to 8, and the lock text then reads 9. Caption and
			// buttonObject are removed while Locked.
			Host.SceneBuilder.Set(button, "unlockLvl", 8);
			button.ButtonState = ButtonController.ButtonStates.Locked;
			Assert.Equal("9", Text("RouletteButton/Lock/LockLevel"));
			Assert.Null(Obj("RouletteButton/Caption"));
			Assert.Null(Obj("RouletteButton/buttonObject"));
			// A tap while locked starts the shine and shakes the button off x 0, and no window
			// opens.
			Run("tap RouletteButtonController.ShowWindow", "wait 0.1");
			Assert.True(button.GetComponent<UIUVShineController>().IsEffectActive);
			Assert.NotEqual(0f, button.transform.localPosition.x);
			Assert.Equal(0f, Scale("MapCanvas/RouletteWindow"));

			// In the Spin state, after 0.5 s the shake has settled back at x 0, and the tap opens
			// the roulette window.
			button.ButtonState = ButtonController.ButtonStates.Spin;
			Run("wait 0.5", "tap RouletteButtonController.ShowWindow", "wait 0.7");
			Assert.Equal(0f, button.transform.localPosition.x);
			Assert.Null(Obj("RouletteButton/Lock"));
			Assert.NotNull(Obj("RouletteButton/buttonObject"));
			Assert.Equal(1f, Scale("MapCanvas/RouletteWindow"));
		}
	}
}
