/*
 * Tests the core tower play. It covers chains removed by tap, drag and swap; refills, points and
 * HUD counts; arrows and HUD power-ups; tutorial steps; and win, lose and star results. It also
 * checks the neighbour rules on a grid whose 30 columns wrap round and whose rows run from 0 at
 * the bottom to 10 at the top. Each test loads a level through Run commands and inspects
 * Tower.blockGrid, Data's goal and move dictionaries, GameControll.instance and the HUD text. Line
 * reads an English tutorial dialog by a key such as 1_1, and Tiger describes the tiger's current
 * animation for StartsWith checks.
 */
using System.Linq;
using Firebase.Analytics;
using Host;
using Spine.Unity;
using Spine.Unity.Modules;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class TowerTests : GameTest
	{
		static GameTutorial Tutorial { get { return Get<GameTutorial>("HUD/Tutorial"); } }
		static string Line(string key) { return (string)Data.tutorialWoolyDialogENG[key]; }
		static string Tiger() { return Get<TigerControl>("HUD/Tiger").skeleton.Describe(); }

		[Fact]
		public void TapTakesItsGroupTheBlocksAboveFallAndTheColumnRefills()
		{
			Run("load level 8");
			GameObject above = Tower.blockGrid[4, 3];
			// The four blocks at row 3, columns 3 to 6, form the chain that the touch at 3 3
			// removes.
			GameObject[] group = Enumerable.Range(3, 4).Select(c => Tower.blockGrid[3, c]).ToArray();
			Run("touch 3 3");
			Assert.All(group, g => Assert.True(g == null));
			// The block from row 4 falls one row to fill the gap, and its local y becomes 3,
			// matching its row.
			Assert.Same(above, Tower.blockGrid[3, 3]);
			Assert.Equal(3f, Tower.blockGrid[3, 3].transform.localPosition.y, 3);
			// The blocks refilled into the top row 10 must be settled, neither popped nor still
			// falling.
			Assert.All(Enumerable.Range(3, 4), c => Assert.False(B(10, c).popped || B(10, c).isBussyFalling));
			Assert.Equal(Data.calcComboValue(4), GameControll.instance.actualPoints);
			// A four-block chain shows 160 points, leaves 14 moves, and lowers the second goal's
			// count to 11.
			Assert.Equal("160", Text("HUD/Points"));
			Assert.Equal("14", Text("HUD/Moves"));
			Assert.Equal("11", Text("Goals/Goal1/Count"));
			Assert.StartsWith("spine track 0: combo,", Tiger());
		}

		[Fact]
		public void DragTakesBlocksOfOneColourWhenTheFingerLifts()
		{
			Run("load level 7", "swipe 0 2 0 3");
			Assert.Equal(15, (int)Data.looseConditions["moves"]);
			GameObject[] path = { Tower.blockGrid[0, 3], Tower.blockGrid[0, 4], Tower.blockGrid[0, 5] };
			// Lifting the finger after the drag over three blocks removes them, costs one move (15
			// to 14), and leaves nine of colour 1 still to collect.
			Run("swipe 0 3 0 4 0 5");
			Assert.All(path, g => Assert.True(g == null));
			Assert.Equal(14, (int)Data.looseConditions["moves"]);
			Assert.Equal(9, (int)Data.winConditions["color1"]);
		}

		[Fact]
		public void SwapThatLinesUpThreeTakesThemAndOneThatDoesNotSwapsBack()
		{
			Run("load level 9");
			GameObject first = Tower.blockGrid[0, 0];
			// A swap that makes no line of three is undone: the first block returns to 0 0 and no
			// move is spent.
			Run("touch 0 0", "touch 0 1");
			Assert.Same(first, Tower.blockGrid[0, 0]);
			Assert.Equal(20, (int)Data.looseConditions["moves"]);
			Run("swipe 1 4 2 4");
			Assert.Equal(19, (int)Data.looseConditions["moves"]);
			Assert.Equal(Data.calcComboValue(3), GameControll.instance.actualPoints);
		}

		[Fact]
		public void ChainOfFiveAcrossTheSeamLeavesAnArrowThatTakesItsRow()
		{
			// The five-block chain spans columns 28, 29, 0, 1 and 2 across the seam, and a
			// horizontal size of 4 gives an arrowH.
			Run("load level 2", "touch 7 28");
			Assert.Equal(4, Tower.hSelectSize);
			int c = new[] { 28, 29, 0, 1, 2 }.Single(x => B(7, x).powerUpInstance != null);
			Assert.Equal("arrowH", B(7, c).powerUpInstance.name);
			GameObject[] row = Enumerable.Range(0, 30).Select(x => Tower.blockGrid[7, x]).ToArray();
			int points = GameControll.instance.actualPoints;
			Run("touch 7 " + c);
			Assert.All(row, g => Assert.True(g == null));
			// The arrow clears all 30 blocks of row 7 and adds points for a 30-block chain on top
			// of what was already held.
			Assert.Equal(points + Data.calcComboValue(30), GameControll.instance.actualPoints);
		}

		[Fact]
		public void HudPowerUpOnceGivenTakesTheColumnOfTheBlockTouched()
		{
			// With no stock, using the column power-up arms nothing.
			Run("load level 8", "tap GameHuds.usePowerUp 3");
			Assert.Equal(0, GameControll.instance.armedPowerUp);
			Run("tap GameHuds.forceThreePowerUps 3", "tap GameHuds.usePowerUp 3");
			Assert.True(GameControll.instance.powerUps());
			GameObject[] column = Enumerable.Range(0, 11).Select(r => Tower.blockGrid[r, 5]).ToArray();
			Run("touch 2 5");
			Assert.All(column, g => Assert.True(g == null));
			// Three were given and one was spent, so the HUD shows 2. The arm is released after
			// the column of 11 blocks goes.
			Assert.Equal("2", Text("ColumnPU/Count"));
			Assert.False(GameControll.instance.powerUps());
		}

		[Fact]
		public void HudPowerUpsShowAndSpendTheSavedStock()
		{
			PlayerPrefs.SetInt("RowPowerUp", 2);
			Run("load level 30");
			Assert.Equal("2", Text("RowPU/Count"));
			Run("tap GameHuds.usePowerUp 2", "touch 3 3");
			// The HUD shows the saved stock, and spending one lowers the prefs value from 2 to 1.
			Assert.Equal(1, PlayerPrefs.GetInt("RowPowerUp"));
		}

		[Fact]
		public void LevelOneTutorialShowsEachStepAndEndsWithCheers()
		{
			Run("load level 1");
			Assert.Equal(Line("1_1"), Tutorial.dialogText.text);
			Assert.True(Tutorial.towerMask.gameObject.activeSelf);
			// The first step raises the two blocks it asks the player to chain to a scale of 1.2.
			Assert.Equal(1.2f, B(5, 0).transform.localScale.x);
			Assert.Equal(1.2f, B(6, 0).transform.localScale.x);
			Run("touch 5 0");
			Assert.Equal(Line("1_2"), Tutorial.dialogText.text);
			Assert.False(Tutorial.towerMask.gameObject.activeSelf);
			Assert.True(GameControll.instance.cameraControll.cameraReleased);
			Run("touch 7 0");
			Assert.True(Tutorial.disableTutorial);
			Assert.False(Tutorial.dialogWindow.gameObject.activeSelf);
			Assert.StartsWith("spine track 0: cheers", Tiger());
		}

		[Fact]
		public void LevelTwoTutorialFollowsItsPowerUpsAndAPassedLevelHasNone()
		{
			// Level 1 is saved as passed, so reloading it shows no tutorial.
			SqlQuery.saveLevel(1, 1, 100, false);
			Run("load level 1");
			Assert.True(Tutorial.disableTutorial);
			Assert.False(Tutorial.dialogWindow.gameObject.activeSelf);
			Run("load level 2");
			Assert.All(new[] { 28, 29, 0, 1, 2 }, c => Assert.Equal(1.2f, B(7, c).transform.localScale.x));
			Run("touch 7 0");
			Assert.Equal(Line("2_2"), Tutorial.dialogText.text);
			int c0 = new[] { 28, 29, 0, 1, 2 }.Single(x => B(7, x).powerUpInstance != null);
			// The new power-up is raised further, to 1.4, as the next step's target.
			Assert.Equal(1.4f, B(7, c0).transform.localScale.x);
			Run("touch 7 " + c0);
			Assert.Equal(Line("2_3"), Tutorial.dialogText.text);
			Assert.All(Enumerable.Range(2, 5), r => Assert.Equal(1.2f, B(r, 0).transform.localScale.x));
			Run("touch 4 0");
			Assert.False(Tutorial.dialogWindow.gameObject.activeSelf);
			Assert.Equal(1f, B(2, 0).transform.localScale.x);
			Assert.StartsWith("spine track 0: cheers", Tiger());
		}

		[Fact]
		public void PawTutorialNamesTheCatAndChoosingThePawIsItsStep()
		{
			// Levels 1 to 10 are saved as passed, so level 11 is the newest one reached and its
			// tutorial runs.
			for (int level = 1; level < 11; level++) SqlQuery.saveLevel(level, 1, 100, false);
			Run("load level 11");
			// The dialog replaces the name in the text with the current cat's name.
			Assert.Equal(Line("11_1").Replace("Guapo", GameControll.instance.getCurrentCatName()), Tutorial.dialogText.text);
			Run("touch 0 0", "tap GameHuds.usePowerUp 1");
			Assert.Equal(Line("11_4"), Tutorial.dialogText.text);
			Assert.Equal(1.2f, B(5, 1).transform.localScale.x);
			GameObject paw = Tower.blockGrid[5, 1];
			Run("touch 5 1");
			Assert.True(paw == null);
			Assert.True(Tutorial.disableTutorial);
			Assert.Equal("2", Text("BlockPU/Count"));
		}

		[Fact]
		public void EveryLevelTheTutorialNamesHasItsDataAndItsStepsRunToTheEnd()
		{
			int[] levels = { 1, 2, 3, 4, 5, 6, 10, 11, 13, 14, 15, 17, 21, 23, 24, 27, 30, 34, 46, 58, 71, 89, 111, 130, 143, 152, 160,
				176, 186, 201, 212, 226, 237, 251, 276, 328, 351, 426, 434, 501, 601, 701, 726, 834, 876, 1001, 1026 };
			foreach (int level in levels)
			{
				// Saving the level before makes each listed level the newest one reached, so its
				// tutorial starts; level 1 needs nothing saved.
				if (level > 1) SqlQuery.saveLevel(level - 1, 3, 1000, false);
				Run("load level " + level);
				// Before any move, the blocks that the first step raises hold what it shows.
				foreach (GameObject g in Tower.blockGrid)
				{
					Block b = g.GetComponent<Block>();
					Assert.True(b.transform.localScale.x != 1.4f || b.powerUpInstance != null || b.winConditionInstance != null, "level " + level);
				}
				// Up to eight steps are advanced directly, and the loop stops once the tutorial
				// disables itself. A tutorial with more steps, or one that leaves its dialog open,
				// fails the assertion for that level.
				for (int step = 0; step < 8 && !Tutorial.disableTutorial; step++) Tutorial.showTutorialDefend();
				Assert.True(Tutorial.disableTutorial && !Tutorial.dialogWindow.gameObject.activeSelf, "level " + level);
			}
		}

		[Fact]
		public void WinSavesTheLevelAndOpensTheNextOne()
		{
			Run("load level 1");
			new GameObject("FBAnalytics").AddComponent<SyveRel.FBAnalytics>();
			// Setting the second colour goal to 2 lets the touch at 5 0 meet every goal.
			Data.winConditions["color2"] = 2;
			Run("touch 5 0");
			Assert.True(Obj("HUD/WinWindow") != null);
			Assert.Equal(1, GameControll.instance.actualStars);
			Assert.Contains(FirebaseAnalytics.Logged, e => e.name == "level_end" && (long)e["level"] == 1);
			// The win is also reported as LevelStats with Status win and MaxCombo 2.
			Assert.Contains(FirebaseAnalytics.Logged, e => e.name == "LevelStats" && (string)e["Status"] == "win" && (long)e["MaxCombo"] == 2);
			Run("load map");
			// The win saves level 1, so the map now reaches level 2.
			Assert.Equal(2, SqlQuery.getMaxLevel());
		}

		[Fact]
		public void LosingTheLastMoveShowsTheLoseScreenWithTheMovesPose()
		{
			Run("load level 8");
			Data.looseConditions["moves"] = 1;
			// Spending the last move without meeting the goals shows the lose window with Prop2
			// and the crying pose, and no level is saved.
			Run("touch 3 3");
			Assert.True(Obj("HUD/LooseWindow") != null);
			Assert.Equal("Prop2", Get<SpriteAttacher>("EndGameTiger/spriteAttacher").attached.name);
			Assert.Equal("Pose_llorando", Get<SkeletonAnimation>("LooseWindow/EndGameTiger").AnimationName);
			Assert.Equal(1, SqlQuery.getMaxLevel());
		}

		[Fact]
		public void NeighboursWrapAroundTheTowerButNotPastItsTopOrBottom()
		{
			Run("load level 8");
			// Columns wrap, 0 and 29 being neighbours, while a step up from row 10 or down from
			// row 0 stays in the same row.
			Assert.Equal(29, Tower.leftBlock(0));
			Assert.Equal(0, Tower.rightBlock(29));
			Assert.Equal(10, Tower.upBlock(10));
			Assert.Equal(0, Tower.downBlock(0));
			// Blocks one row apart across the seam count as adjacent; two columns apart in one row
			// do not.
			Assert.True(Tower.isAdjacent(Tower.blockGrid[5, 0], Tower.blockGrid[6, 29]));
			Assert.False(Tower.isAdjacent(Tower.blockGrid[5, 0], Tower.blockGrid[5, 2]));
		}

		[Fact]
		public void ASingleBlockIsNoChain()
		{
			Run("load level 8");
			GameObject single = Tower.blockGrid[1, 5];
			Run("touch 1 5");
			Assert.Same(single, Tower.blockGrid[1, 5]);
			// Touching a lone block removes nothing and spends no move.
			Assert.Equal(15, (int)Data.looseConditions["moves"]);
		}

		[Fact]
		public void PowerUpGrowsWithTheChainAndItsArrowFollowsTheLongerSide()
		{
			Run("load level 8");
			// vSelectSize is set by reflection and hSelectSize directly, giving a 3 by 2 selection
			// in which the horizontal side is longer.
			SceneBuilder.Set(Tower, "vSelectSize", 2);
			Tower.hSelectSize = 3;
			Assert.Equal(0, Tower.translatePowerUpDecal(4));
			Assert.Equal("arrowH", Tower.translatePowerUpType(5).name);
			Assert.Equal("arrowH", Tower.translatePowerUpType(8).name);
			Tower.hSelectSize = 2;
			// With both sides at 2, size 8 gives arrowV, so the horizontal arrow needs the
			// horizontal side to be strictly longer. Sizes 9 and 10 give a bomb, and 11 gives a
			// firework.
			Assert.Equal("arrowV", Tower.translatePowerUpType(8).name);
			Assert.Equal("bomb", Tower.translatePowerUpType(9).name);
			Assert.Equal("bomb", Tower.translatePowerUpType(10).name);
			Assert.Equal("firework", Tower.translatePowerUpType(11).name);
		}

		[Fact]
		public void WithNoMoveLeftATouchIsIgnored()
		{
			Run("load level 8");
			// With zero moves left the touch removes nothing and earns no points.
			Data.looseConditions["moves"] = 0;
			GameObject block = Tower.blockGrid[3, 3];
			Run("touch 3 3");
			Assert.Same(block, Tower.blockGrid[3, 3]);
			Assert.Equal(0, GameControll.instance.actualPoints);
		}

		[Fact]
		public void GoalsMetOnTheLastMoveWinAndAGoalStopsCountingAtZero()
		{
			Run("load level 8");
			// An unknown goal key returns false.
			Assert.False(Data.updateWinCondition("color9", 1));
			Data.looseConditions["moves"] = 1;
			Data.winConditions["color3"] = 0;
			Data.winConditions["color4"] = 3;
			Run("touch 3 3");
			Assert.Equal(0, (int)Data.winConditions["color4"]);
			// The color4 goal stops at 0, and a further update returns false. Meeting the goals on
			// the last move opens the win window, not the lose one.
			Assert.False(Data.updateWinCondition("color4", 1));
			Assert.True(Obj("HUD/WinWindow") != null);
			Assert.True(Obj("HUD/LooseWindow") == null);
		}

		[Fact]
		public void StarsFollowThePointsThresholds()
		{
			Run("load level 1");
			// The thresholds are 150, 400 and 800 points: 149 gives 0 stars, 150 gives 1, 400
			// gives 2 and 800 gives 3.
			int[] points = { 149, 150, 400, 800 };
			for (int i = 0; i < points.Length; i++)
			{
				GameControll.instance.actualPoints = points[i];
				GameControll.instance.calcStars();
				Assert.Equal(i, GameControll.instance.actualStars);
			}
			Assert.Equal(Color.white, Get<UnityEngine.UI.Image>("Stars/Star2").color);
		}
	}
}
