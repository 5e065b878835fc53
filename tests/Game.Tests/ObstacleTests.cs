/*
 * Tests the tower's obstacle goals one level at a time. Each test loads a level with Run's command
 * strings, plays touches, and then reads three things: the goal objects on the grid, the remaining
 * counts in Data.winConditions, and the HUD. Goal returns null once a block's goal has been
 * cleared, so a null result is how the tests assert removal. Left reads a named goal's remaining
 * count, and Prop reads the name of the prop on the end-screen tiger, which tells the lose causes
 * apart.
 */
using Spine.Unity.Modules;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class ObstacleTests : GameTest
	{
		/// <summary>
		/// The null check on winConditionInstance comes before GetComponent, so a cleared goal
		/// reads as null instead of failing the lookup.
		/// </summary>
		static WinCondition Goal(int r, int c) { return B(r, c).winConditionInstance == null ? null : B(r, c).winConditionInstance.GetComponent<WinCondition>(); }
		/// <summary>
		/// The cast expects an int entry. In these tests the value falls by one as each goal of
		/// that name is met, for example 2 and then 1.
		/// </summary>
		static int Left(string goal) { return (int)Data.winConditions[goal]; }
		/// <summary>
		/// The lose tests compare this name: Prop3 after a bomb reaches zero, Prop4 after a voodie
		/// balloon reaches the top.
		/// </summary>
		static string Prop() { return Get<SpriteAttacher>("EndGameTiger/spriteAttacher").attached.name; }

		// The level played as the furthest reached, so its tutorial runs.
		static void Tutorial(int level)
		{
			// Recording level - 1 before the load makes the requested level the newest one
			// reached; for example, Tutorial(111) saves level 110.
			SqlQuery.saveLevel(level - 1, 1, 100, false);
			Run("load level " + level);
		}

		[Fact]
		public void GoalBesideAChainOfItsColourLosesAHitCountsAtZeroAndWins()
		{
			Run("load level 111", "touch 3 5");
			Assert.Equal(20, (int)Data.looseConditions["moves"]);
			// Setting the box count to one makes clearing the goal at 3 5 the last goal needed, so
			// the win window can open once it goes.
			Data.winConditions["randObjects"] = 1;
			Run("touch 4 5");
			// The goal loses one hit for each move whose chain of its colour touches it: touching
			// 4 5 leaves 2, 3 6 leaves 1, and 3 4 clears it.
			Assert.Equal(2, Goal(3, 5).hits);
			Run("touch 3 6");
			Assert.Equal(1, Goal(3, 5).hits);
			Assert.Equal("1", Text("Goals/Goal0/Count"));
			Run("touch 3 4");
			// Once the goal has no hits left it is removed from the block, and the HUD count for
			// Goal0 drops to 0 with it.
			Assert.Null(Goal(3, 5));
			Assert.Equal("0", Text("Goals/Goal0/Count"));
			Assert.True(Obj("HUD/WinWindow") != null);
			// The sixth new block of the level brought a box down.
			Assert.Equal(WinCondition.conditionType.randObject, Goal(10, 4).typeCondition);
		}

		[Fact]
		public void SurpriseBoxesTheTutorialsPlaceOpenWithAChainOfTheirColour()
		{
			Tutorial(111);
			// The tutorial layout places boxes on both sides of the column seam, at 6 29 and 6 0.
			// The one at 6 0 keeps its limbs hidden until it opens.
			Assert.Equal(WinCondition.conditionType.randObject, Goal(6, 29).typeCondition);
			Assert.False(Goal(6, 0).limbs.activeSelf);
			Run("touch 7 0");
			Assert.Equal(2, Left("randObjects"));
			Run("touch 3 6");
			Assert.True(Goal(3, 5).limbs.activeSelf);
			// Reloading through Tutorial(601) swaps in the B variant of the box. A chain at 7 29
			// reaches 6 0 because column 29 wraps round to column 0.
			Tutorial(601);
			Assert.Equal(WinCondition.conditionType.randBObject, Goal(6, 0).typeCondition);
			Run("touch 7 29");
			Assert.Equal(1, Left("randBObjects"));
		}

		[Fact]
		public void BombsOfTheTutorialGoInOrBesideItsChain()
		{
			Tutorial(143);
			Assert.Equal(10, Goal(6, 0).counter);
			// The bomb's block and its neighbour across the seam have different colours, yet the
			// touch at 7 0 still clears one bomb.
			Assert.NotEqual(B(6, 0).color, B(6, 29).color);
			Run("touch 7 0");
			Assert.Equal(1, Left("bbombs"));
		}

		[Fact]
		public void BombCountsDownEachNormalMoveAndAtZeroLosesTheLevel()
		{
			Run("load level 143", "touch 0 20");
			Assert.Equal(2, Goal(2, 15).counter);
			// A power-up move leaves the bomb counter at 2, so only normal moves count it down.
			// The next two touches take it from 2 to 0, and the lose window opens only on the
			// second.
			Run("tap GameHuds.forceThreePowerUps 1", "tap GameHuds.usePowerUp 1", "touch 5 5");
			Assert.Equal(2, Goal(2, 15).counter);
			Run("touch 0 25");
			Assert.True(Obj("HUD/LooseWindow") == null);
			Run("touch 0 5");
			Assert.True(Obj("HUD/LooseWindow") != null);
			Assert.Equal("Prop3", Prop());
		}

		[Fact]
		public void RupeeTakesTheNextColourEachTurnAndGoesWithAChainOfItsColour()
		{
			Tutorial(130);
			Assert.True(Goal(7, 0).isBChameleon());
			Run("touch 6 0");
			Assert.Equal(2, Left("bchameleons"));
			// After the move, the block at 2 10 has taken colour 3, so the chain touched at 2 11
			// is of its colour and removes a second rupee.
			Assert.Equal(3, B(2, 10).color);
			Run("touch 2 11");
			Assert.Equal(1, Left("bchameleons"));
		}

		[Fact]
		public void SlimeSpreadsOnlyAfterAMoveThatHitNone()
		{
			Run("load level 46", "touch 6 0");
			Assert.Equal(1, Left("jellys"));
			// The touch at 6 0 hits a slime, so none spreads and 2 10 stays empty. The touch at 3
			// 6 hits none, and slime grows onto 2 10.
			Assert.Null(Goal(2, 10));
			Run("touch 3 6");
			Assert.Equal(WinCondition.conditionType.jelly, Goal(2, 10).typeCondition);
		}

		[Fact]
		public void WebGoesOnlyForChainsOfItsBlocksColour()
		{
			Run("load level 46", "touch 3 6");
			Assert.Equal(1, Goal(3, 5).hits);
			// A chain of another colour leaves the web at one hit; only the chain of its block's
			// colour at 3 4 brings the ices count to 0.
			Run("touch 4 5");
			Assert.Equal(1, Goal(3, 5).hits);
			Run("touch 3 4");
			Assert.Equal(0, Left("ices"));
		}

		[Fact]
		public void TotemsTurnAtAHitAndGoTogetherWhenTheirSidesMatch()
		{
			Run("load level 251", "touch 5 29");
			// The touch at 5 29 turns the totem at 6 0 to side 3. The next touch lines the sides
			// up, and every totem goes, including the one at 7 28.
			Assert.Equal(3, Goal(6, 0).counter);
			Run("touch 5 1");
			Assert.Null(Goal(7, 28));
			Assert.Equal(0, Left("secuencers"));
		}

		[Fact]
		public void RandomTotemTurnsToAnotherSide()
		{
			Run("load level 251", "touch 3 4");
			Assert.NotEqual(2, Goal(3, 3).counter);
			Assert.Equal(4, Left("randomSecuencers"));
		}

		[Fact]
		public void BalloonRisesAsBlocksAboveItGoAndCountsAtTheTop()
		{
			Run("load level 328");
			// The object itself is kept rather than its position, so the same balloon can be found
			// at row 4 after the blocks above it leave; row numbers grow upward.
			GameObject balloon = Tower.blockGrid[2, 3];
			Run("touch 6 3");
			Assert.Same(balloon, Tower.blockGrid[4, 3]);
			Run("touch 10 7");
			Assert.Equal(1, Left("ballons"));
		}

		[Fact]
		public void BalloonAChainBesideItPopsCountsForItsGoal()
		{
			Run("load level 328", "touch 5 3", "touch 2 2", "touch 3 1");
			Assert.Null(Goal(3, 3));
			Assert.Equal(1, Left("ballons"));
		}

		[Fact]
		public void VoodieBalloonAtTheTopLosesTheLevel()
		{
			Run("load level 328", "touch 10 16");
			Assert.True(Obj("HUD/LooseWindow") != null);
			Assert.Equal("Prop4", Prop());
		}

		[Fact]
		public void LaserClearsItsRowEveryThirdMoveWithoutSpendingOne()
		{
			// After two moves the laser's counter reads 2. The third move fires it, empties row 4
			// and resets the counter to 0, and the moves count stands at 17.
			Run("load level 426", "touch 1 25", "touch 1 23");
			GameObject inRow = Tower.blockGrid[4, 10];
			Assert.Equal(2, Goal(4, 0).counter);
			Run("touch 0 5");
			Assert.True(inRow == null);
			Assert.Equal(0, Goal(4, 0).counter);
			Assert.Equal(17, (int)Data.looseConditions["moves"]);
		}

		[Fact]
		public void SnakeEatsTheBlockBesideItsHeadEachMove()
		{
			Run("load level 426", "touch 0 5");
			Assert.Equal(WinCondition.conditionType.blockEater, Goal(9, 15).typeCondition);
			Assert.Equal(1, Goal(9, 15).counter);
		}

		[Fact]
		public void OnlyTheLitTargetIsHitAndTheLightPassesEachTurn()
		{
			Run("load level 426", "touch 1 25");
			Assert.Equal(2, Left("targets"));
			Assert.False(Goal(1, 10).open);
			Assert.True(Goal(1, 24).open);
			Run("touch 1 23");
			Assert.Equal(1, Left("targets"));
		}

		[Fact]
		public void FlyIsCaughtByAChainAboveItOthersFlyOnAndMessTheirBlock()
		{
			Run("load level 701");
			// The colour is read before the move. Afterwards the fly at 0 14 is gone, its block's
			// colour has stepped to the next of four (3 wraps to 0), and a fly goal sits at 0 15.
			int color = B(0, 14).color;
			Run("touch 5 0");
			Assert.Equal(1, Left("flyingVoodies"));
			Assert.Null(Goal(0, 14));
			Assert.Equal((color + 1) % 4, B(0, 14).color);
			Assert.Equal(WinCondition.conditionType.flyingVoodie, Goal(0, 15).typeCondition);
		}

		[Fact]
		public void MoleIsOutEveryOtherTurnAndHitOnlyThen()
		{
			// The touch at 8 21 leaves the mole at 8 5 hidden. It is out on the following turn,
			// when the touch at 8 6 hits it, and the touch at 8 4 then takes the last one.
			Run("load level 701", "touch 8 21");
			Assert.False(Goal(8, 5).open);
			Run("touch 8 6");
			Assert.Equal(1, Left("moles"));
			Run("touch 8 4");
			Assert.Equal(0, Left("moles"));
		}

		[Fact]
		public void ClamOpensAtAHitAndGoesAtTheNext()
		{
			Run("load level 701", "touch 8 21");
			Assert.True(Goal(8, 20).open);
			Run("touch 8 19");
			Assert.Equal(0, Left("clams"));
		}
	}
}
