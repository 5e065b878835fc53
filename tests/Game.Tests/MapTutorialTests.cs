/*
 * Checks the map's tutorials, each tied to a level and to the saved TutorialCount. A tutorial
 * shows its dialog from the text table with a hand and back panel, and raises the button it points
 * at above the overlay. A click undoes all of that and advances the counter by one. Tests set
 * passed levels and TutorialCount, load the map, wait for the tutorial to appear and click.
 * Loading again shows the tutorial does not come back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class MapTutorialTests : GameTest
	{
		/// <summary>
		/// Find gives null for a part that is not shown under the overlay.
		/// </summary>
		static bool Shown(string name) { return Obj("TutorialOverlay/" + name) != null; }

		// A map button is raised when it is drawn after the overlay; a copy when it shows on it.
		static bool AboveOverlay(string name)
		{
			GameObject button = Obj("MapButtons/" + name);
			return button == null ? Shown(name) : button.transform.GetSiblingIndex() > Obj("MapButtons/TutorialOverlay").transform.GetSiblingIndex();
		}

		[Fact]
		public void RouletteIsLockedBelowLevelNineAndButtonsHoldTheirCaptions()
		{
			// With seven levels passed, the furthest level is 8 and the roulette lock reads 10.
			// After a Reset with eight passed, the lock is gone.
			PassLevels(7);
			Run("load map");
			Assert.Equal("10", Text("RouletteButton/Lock/LockLevel"));
			Assert.Equal(Txt("Endless_b"), Text("EndlessButton/Caption"));
			Assert.Equal(Txt("n_store"), Text("ShopButton/Caption"));
			Engine.Reset();
			PassLevels(8);
			Run("load map");
			Assert.Null(Obj("RouletteButton/Lock"));
		}

		/// <summary>
		/// Each row gives the level, the TutorialCount that level expects, the text key and the
		/// raised button. For example, level 9 with count 3 shows tutorialRoulete1, raises
		/// RouletteButton, and the click leaves the count at 4.
		/// </summary>
		[Theory]
		[InlineData(4, 0, "tutorialStar1", "StarJar")]
		[InlineData(7, 2, "AlbumTutorial", "AlbumImageButton")]
		[InlineData(9, 3, "tutorialRoulete1", "RouletteButton")]
		[InlineData(15, 4, "LifesTutorial", "LifesImage")]
		[InlineData(18, 5, "tutorialShop1", "Imageshop")]
		public void EachTutorialPlaysOnceAtItsLevelAndAClickUndoesIt(int level, int count, string key, string raised)
		{
			// Passing level - 1 levels makes that level the furthest.
			PassLevels(level - 1);
			PlayerPrefs.SetInt("TutorialCount", count);
			Run("load map", "wait 3.5");
			Assert.Equal(Txt(key), Text("Dialog/dialogText"));
			Assert.True(Shown("backPanel") && Shown("Hand"));
			Assert.True(AboveOverlay(raised));
			Run("click", "wait 0.6");
			Assert.False(Shown("backPanel") || Shown("Dialog") || Shown("Hand"));
			Assert.False(AboveOverlay(raised));
			Assert.Equal(count + 1, PlayerPrefs.GetInt("TutorialCount"));

			// No Reset is done, so the advanced counter is still saved and the same tutorial does
			// not play again.
			Run("load map", "wait 3.5");
			Assert.False(Shown("Dialog"));
		}

		[Fact]
		public void ATutorialWaitsForTheCounterToMatchItsLevel()
		{
			// The furthest level is 9, but the counter is 1, while the roulette tutorial expects
			// 3. Nothing shows and the counter is left alone.
			PassLevels(8);
			PlayerPrefs.SetInt("TutorialCount", 1);
			Run("load map", "wait 3.5");
			Assert.False(Shown("Dialog"));
			Assert.Equal(1, PlayerPrefs.GetInt("TutorialCount"));
		}

		[Fact]
		public void LevelFiveGivesTheStarterBoostersAndShowsTheBoosterTutorialAfterALevel()
		{
			PassLevels(4);
			PlayerPrefs.SetInt("TutorialCount", 1);
			// Furthest level 5 with count 1 and backflvl 1: loading alone gives one of each
			// starter booster.
			PlayerPrefs.SetInt("backflvl", 1);
			Run("load map");
			Assert.Equal(new[] { 1, 1, 1 }, new[] { "NumberArrowPowers", "NumberBombsPowers", "NumberBoxesPowers" }.Select(k => PlayerPrefs.GetInt(k)));
			Run("wait 4.5");
			// The booster tutorial joins two table entries with a space. It also opens level 5's
			// window with the arrow selected and its count at 1.
			Assert.Equal(Txt("tutorialBooster1") + " " + Txt("tutorialBooster2"), Text("Dialog/dialogText"));
			Assert.True(Shown("Imagenbosster"));
			Assert.NotNull(Obj("LevelWindow/Boosters/arrowSelected"));
			Assert.Equal("5", Text("LevelWindow/Level"));
			Assert.Equal("1", Text("LevelWindow/Boosters/arrowCount"));
			Run("click", "wait 0.6");
			Assert.False(Shown("Imagenbosster"));
		}

		[Fact]
		public void ATapBeforeTheBoosterTutorialShowsLeavesItForTheNextTapToClose()
		{
			PassLevels(4);
			PlayerPrefs.SetInt("TutorialCount", 1);
			PlayerPrefs.SetInt("backflvl", 1);
			// The click at 1 s lands before the tutorial shows. The tutorial still appears, and
			// only the next click closes all its parts.
			Run("load map", "wait 1", "click", "wait 3.5");
			Assert.True(Shown("Imagenbosster") && Shown("Dialog"));
			Run("click", "wait 0.6");
			Assert.False(Shown("Imagenbosster") || Shown("Dialog") || Shown("backPanel"));
		}

		[Fact]
		public void MapWithAGiftWaitingShowsTheFullStarJarWhichOpensTheGift()
		{
			// Furthest level 6 with count 9: the star jar reads OPEN with the tutorialStar2
			// dialog.
			PassLevels(5);
			PlayerPrefs.SetInt("TutorialCount", 9);
			Run("load map", "wait 3");
			Assert.Equal("OPEN", Text("StarJar/scoreStar2"));
			Assert.Equal(Txt("tutorialStar2"), Text("Dialog/dialogText"));
			// The click opens the waiting gift, Whiskers, and sets Get_giftlvl's availability
			// column to 0, so a reload no longer shows the jar full.
			Run("click", "wait 2");
			Assert.False(Shown("starjarFull"));
			Assert.Equal("0", StackSQL.getValues("Get_giftlvl")[2]);
			Assert.Equal("Whiskers", Text("CatPickup/catNameText"));
			Run("load map", "wait 3");
			Assert.False(Shown("starjarFull"));
		}

		[Fact]
		public void CloseTutorialHidesTheOverlayAndTheDlcTutorialPointsAtItsButton()
		{
			Run("load map", "tap ShowButtonUI.DlcTutorial");
			Assert.Equal(Txt("DLC_tutorial"), Text("Dialog/dialogText"));
			Assert.True(Shown("DlcImage") && Shown("Hand") && Shown("backPanel"));
			Run("tap ShowButtonUI.closeTutorial");
			Assert.False(Shown("backPanel") || Shown("Dialog") || Shown("Hand"));
		}

		[Fact]
		public void IntroMascotJumpsThenIdles()
		{
			Run("load map");
			Spine.AnimationState state = Get<Spine.Unity.SkeletonGraphic>("Mascot/Tiger").AnimationState;
			Assert.Equal("track 0: Inicio_jump, then Inicio_idel loop after 0.66s", state.Describe());
		}
	}
}
