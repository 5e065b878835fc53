/*
 * Loads the map and checks what its screens show: captions against the in-game text table, the
 * loyalty medals, the special-event gift panel, a description popup and the store link. It also
 * checks parts that change over frames: the leaderboard slide, swapping signs, background fades,
 * decorations and map objects. Most expected captions are read through Txt from the same table,
 * not written out, so the checks hold if the table's wording changes. Timed checks rely on "wait"
 * advancing game time before the scene is read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class MapScreenTests : GameTest
	{
		[Fact]
		public void BottomBarShowsItsCaptionsFromTheTextTable()
		{
			Run("load map");
			Assert.Equal("Options", Text("MapCanvas/BottomBar/OpcionesText"));
			string[] fields = { "MapasText", "VictoriasText", "ContestText", "AventuraText", "AlbumText", "InventoryText", "RankingText", "StoreText" };
			string[] keys = { "maps_nb", "victories_nb", "contests_nb", "adventure_nb", "Album_nb", "Menu_Inventory", "Menu_Ranking", "n_store" };
			// The two arrays pair by index: each BottomBar field must show the table entry for the
			// key at the same position.
			for (int i = 0; i < keys.Length; i++) Assert.Equal(Txt(keys[i]), Text("MapCanvas/BottomBar/" + fields[i]));
		}

		[Fact]
		public void ConnectionWindowsShowTheirOwnTexts()
		{
			Run("load map");
			Assert.Equal(Txt("conWait"), Text("MapCanvas/WaitWindow/descriptionText"));
			Assert.Equal(Txt("errorConect"), Text("MapCanvas/ErrorWindow/descriptionText"));
			Assert.Equal(Txt("errorWindow"), Text("MapCanvas/ErrorWindow/ErrorText"));
			Assert.Equal(Txt("errorWindow"), Text("MapCanvas/ErrorWindow/ErrorTextFB"));
			Assert.Equal(Txt("conLogin"), Text("MapCanvas/LoginWindow/descriptionText"));
			// The login window's error text starts empty.
			Assert.Equal("", Text("MapCanvas/LoginWindow/ErrorText"));
			// All three windows share the literal "Next" caption on their button.
			foreach (string w in new[] { "WaitWindow", "ErrorWindow", "LoginWindow" }) Assert.Equal("Next", Text("MapCanvas/" + w + "/ButtonText"));
		}

		[Fact]
		public void LoyaltyMedalsLightUpToTheDailyLevel()
		{
			// DailyLevel 2 lights medals 0 and 1, which are white with no material. Medals 2 to 4
			// stay grey (96, 96, 96) with a material set.
			PlayerPrefs.SetInt("DailyLevel", 2);
			PlayerPrefs.SetInt("atMaxDailyLevel", 0);
			Run("load map");
			Assert.Equal(Txt("loyaltyRanking"), Text("MapCanvas/InfoDaily/LoyalText"));
			for (int i = 0; i < 5; i++)
			{
				Image medal = Get<Image>("MapCanvas/InfoDaily/Medal" + i);
				Assert.Equal(i < 2 ? Color.white : (Color)new Color32(96, 96, 96, 255), medal.color);
				Assert.Equal(i < 2, medal.material == null);
			}
		}

		[Fact]
		public void SpecialEventInfoShowsEachGiftAndCloses()
		{
			// The argument picks the gift: 0 shows X25 and GiftIcon0, and 1 shows X50 and
			// RewardIcon1 and removes GiftIcon0.
			Run("load map", "tap InfoSpecialEvent.ShowInfoWindow 0");
			Assert.Equal(Txt("collect_A"), Text("GiftsPanel/DesText"));
			Assert.Equal("X25", Text("GiftsPanel/CoinsText"));
			Assert.NotNull(Obj("GiftsPanel/GiftIcon0"));
			Run("tap InfoSpecialEvent.ShowInfoWindow 1");
			Assert.Equal("X50", Text("GiftsPanel/CoinsText"));
			Assert.Null(Obj("GiftsPanel/GiftIcon0"));
			Assert.NotNull(Obj("GiftsPanel/RewardIcon1"));
			Run("tap InfoSpecialEvent.CloseInfoWindow");
			Assert.Null(Obj("GiftsPanel"));
		}

		[Fact]
		public void DescriptionPopupShowsItsTitleAndText()
		{
			Run("load map", "tap ShowDescription.showDesc");
			Assert.Equal("Wool ball", Text("ShowDescription/desc/tittle"));
			Assert.Equal("Match blocks beside it to collect it.", Text("ShowDescription/desc/description"));
		}

		[Fact]
		public void StoreLinkOpensTheMarketAddress()
		{
			Run("load map", "tap OpenStampede.ShowGmeInTheStore");
			// Only the prefix of the opened address is checked, not the id that follows it.
			Assert.Contains(Application.OpenedUrls, u => u.StartsWith("market://details?id="));
		}

		[Fact]
		public void LeaderboardSlidesToItsTarget()
		{
			Run("load map", "tap ShowLeaderBoard.move", "wait 1");
			// Equality is exact, so after 1 s the board must have ended on the target, not merely
			// near it.
			Assert.Equal(Obj("ShowLeaderBoard/target").transform.localPosition, Obj("ShowLeaderBoard/tablero").transform.localPosition);
		}

		[Fact]
		public void LastWorldSignsSwapEveryFiveSeconds()
		{
			Run("load map");
			Assert.NotNull(Obj("LastWorldSignal/DlcSign"));
			Assert.Null(Obj("LastWorldSignal/EndlessSign"));
			// After 5 s the DLC sign has given way to the Endless sign.
			Run("wait 5");
			Assert.NotNull(Obj("LastWorldSignal/EndlessSign"));
			Assert.Null(Obj("LastWorldSignal/DlcSign"));
		}

		[Fact]
		public void BackgroundLayerFadesInAndOut()
		{
			// Layer 0 fades in to alpha 1. Layer 1 below stops at 0.75.
			Run("load map", "tap BackgroundManager.OpenBackground 0 0.5", "wait 1");
			Assert.Equal(1f, Get<Image>("Backgrounds/Background0").color.a);
			// A 0.5 s close read at 0.2 s is mid-fade; a second later the layer is gone from the
			// scene.
			Run("tap BackgroundManager.CloseBackground 0 0.5", "wait 0.2");
			Assert.InRange(Get<Image>("Backgrounds/Background0").color.a, 0.01f, 0.99f);
			Run("wait 1");
			Assert.Null(Obj("Backgrounds/Background0"));
			Run("tap BackgroundManager.OpenBackground 1 0.5", "wait 1");
			Assert.Equal(0.75f, Get<Image>("Backgrounds/Background1").color.a);
			Run("tap BackgroundManager.CloseBackground 1 0.5");
			// This is read with no wait after the close tap, and InRange includes its bounds, so
			// alpha may still be 0.75.
			Assert.InRange(Get<Image>("Backgrounds/Background1").color.a, 0.01f, 0.75f);
		}

		[Fact]
		public void MapDecorationsMoveOnTheFrameLoop()
		{
			Run("load map");
			// Exactly one transform under World/Decoration is a direct child whose name starts
			// with "Decoration".
			Assert.Single(Obj("World/Decoration").GetComponentsInChildren<Transform>(), t => t.name.StartsWith("Decoration") && t.parent.name == "Decoration");
			Run("tap nVideoRotatio.clickRot", "wait 1");
			// One second after clickRot, the globe reads 6 degrees about x, to two decimals.
			Assert.Equal(6f, Obj("World/Globe").transform.eulerAngles.x, 2);
			// The water scrolls its texture offset by 0.5 per second on both axes, so the expected
			// value is built from the current Time.time.
			Assert.Equal(new Vector2(Time.time * 0.5f, Time.time * 0.5f), Get<MeshRenderer>("World/Water").sharedMaterial.mainTextureOffset);
			Assert.NotNull(Obj("World/AirDrier"));
			Run("wait 1.5");
			// AirDrier is gone 2.5 s after load.
			Assert.Null(Obj("World/AirDrier"));
		}

		[Fact]
		public void MapObjectsTurnTowardTheCamera()
		{
			Run("load map");
			Transform first = Obj("MapObjects/MapObject0").transform, second = Obj("MapObjects/MapObject1").transform;
			// Turned toward the camera, the first object ends at 135 degrees about z and the
			// second at 45.
			Assert.Equal(135f, first.eulerAngles.z, 2);
			Assert.Equal(45f, second.eulerAngles.z, 2);
		}
	}
}
