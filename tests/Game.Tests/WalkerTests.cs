/*
 * Runs the game through command strings such as "load level", "touch", "swipe" and "wait", then
 * checks walker NPCs, the static Tower grid, Data's win and lose tallies and HUD objects. The
 * helper methods read state back: walkers in a fixed order, the block under a waypoint, a walker's
 * path and its animator flags. Each test loads a level first, and most then make moves and check
 * how the walkers and the level outcome respond.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class WalkerTests : GameTest
	{
		/// <summary>
		/// Sorting by npcID gives each walker a stable index, so an array taken early, like dogs,
		/// still lines up with later calls.
		/// </summary>
		static NPC[] Walkers() { return Object.FindObjectsOfType<NPC>().OrderBy(n => n.npcID).ToArray(); }
		/// <summary>
		/// Waypoints are children of their block, so the parent's Block gives the row (ren) and
		/// column.
		/// </summary>
		static Block Cell(Transform waypoint) { return waypoint.parent.GetComponent<Block>(); }
		static Transform[] Path(NPC n) { return n.wayPoint.GetComponent<SWS.PathManager>().waypoints; }
		static bool Anim(NPC n, string name) { return n.npcModelAnimator.GetBool(name); }

		[Fact]
		public void LevelDataPutsItsWalkersOnTheirBlocks()
		{
			Run("load level 176");
			NPC big = Walkers().Single();
			// Level 176 has one goblin at row 2, column 0, with two hit points and its helmet
			// piece shown.
			Assert.Equal((2, 0, NPC.npcType.goblin, 2), (big.ren, big.col, big.typeNpc, big.hitPoints));
			Assert.True(big.ironCladPiece.gameObject.activeSelf);
			// A walker is placed on the walkPoint of its starting block.
			Assert.Equal(Tower.blockGrid[2, 0].GetComponent<Block>().walkPoint.position, big.npcModel.position);
			Run("load level 30");
			Assert.Equal(new[] { NPC.npcType.soldier, NPC.npcType.soldier, NPC.npcType.fauno }, Walkers().Select(n => n.typeNpc));
			Assert.All(Walkers(), n => Assert.Null(n.ironCladPiece));
			// All three walkers of level 30 count toward leftChars.
			Assert.Equal(3, GameControll.instance.leftChars);
		}

		[Fact]
		public void PathGoesOnlyThroughOpenBlocksAndUpward()
		{
			Run("load level 12");
			Transform[] path = Path(Walkers()[0]);
			Assert.Equal(new[] { "ScaleLR", "Scale", "Scale", "Climb", "Stand" }, path.Select(p => p.tag));
			// Traced path: start at (8,5), go sideways to (8,6), up to (9,6) and (10,6), then
			// stand at (10,6), so the last two waypoints share a block.
			Assert.Equal(new[] { (8, 5), (8, 6), (9, 6), (10, 6), (10, 6) }, path.Select(p => (Cell(p).ren, Cell(p).col)));
			Assert.All(path, p => Assert.Null(Cell(p).winConditionInstance));
			// The final Stand waypoint sits on the jumpPoint of its block, not the walkPoint.
			Assert.Equal(Tower.blockGrid[10, 6].GetComponent<Block>().jumpPoint.position, path[4].position);
			// With no open way up beside it either, the walker stands where it is.
			Tower.addCondition(9, 6, WinCondition.conditionType.jelly, 1);
			Tower.addCondition(9, 4, WinCondition.conditionType.jelly, 1);
			// npcChar is cleared before findInvaderPath is called directly from (8,5).
			Tower.npcChar = null;
			Transform stand = Tower.findInvaderPath(8, 5).Single();
			Assert.Equal(("Stand", 8, 5), (stand.tag, Cell(stand).ren, Cell(stand).col));
		}

		[Fact]
		public void DefendInvadersClimbAMoveEachAndBlocksDroppedOnThemKillThemAllToWin()
		{
			Run("load level 30", "touch 0 20");
			NPC[] dogs = Walkers();
			// After one move the walkers are a row higher: (1,0), (1,1) and (7,15).
			Assert.Equal(new[] { (1, 0), (1, 1), (7, 15) }, dogs.Select(n => (n.ren, n.col)));
			Assert.Equal(1.5f, dogs[0].npcModel.position.y, 3);
			// Speeds are rounded to three places so float error does not fail the check.
			Assert.Equal(new[] { 3f, 3f, 3.6f }, dogs.Select(n => (float)System.Math.Round(n.npcModel.GetComponent<SWS.splineMove>().speed, 3)));
			// The third climbs on the far side of the tower from the camera: its sound is left out.
			Assert.Equal(new[] { 1, 1, 0 }, dogs.Select(n => n.GetComponent<AudioSource>().played.Count));
			// The chain across row 2 takes the blocks right above the two at row 1.
			Run("touch 2 0");
			// With two of the three killed, one walker remains in the goal tally and its HUD
			// count.
			Assert.Equal(1, (int)Data.winConditions["chars"]);
			Assert.Equal("1", Text("Goals/Goal0/Count"));
			Assert.Equal((8, 15), (dogs[2].ren, dogs[2].col));
			// Unity's overloaded == reports destroyed objects as null.
			Assert.True(dogs[0] == null && dogs[1] == null);
			Run("touch 9 15");
			Assert.True(dogs[2] == null);
			Assert.Equal(0, GameControll.instance.leftChars);
			// All three kills are counted under the voodie challenge and saved to PlayerPrefs.
			Assert.Equal(3, GameControll.instance.challengeCounts[(int)WinCondition.conditionType.voodie]);
			Assert.Equal(3, PlayerPrefs.GetInt("Achivement_voodies"));
			Assert.True(Obj("HUD/WinWindow") != null);
		}

		[Fact]
		public void HelmetFliesOffAtTheFirstHitAndTheSecondKills()
		{
			Run("load level 176", "touch 2 0");
			NPC big = Walkers().Single();
			// The first hit takes hitPoints from 2 to 1 and knocks the helmet off its resting
			// localPosition.
			Assert.Equal(1, big.hitPoints);
			Assert.NotEqual(new Vector3(0, 0.6f, 0), big.ironCladPiece.localPosition);
			// Hit, it stood where it was instead of climbing.
			Assert.Equal((2, 0), (big.ren, big.col));
			Assert.True(Anim(big, "scaleIdle"));
			Run("wait 1");
			// After a second the flown helmet is hidden, but the walker still counts toward the
			// goal.
			Assert.False(big.ironCladPiece.gameObject.activeSelf);
			Assert.Equal(1, (int)Data.winConditions["chars"]);
			Run("touch 3 0");
			Assert.True(big == null);
			Assert.Equal(0, (int)Data.winConditions["chars"]);
			Assert.True(Obj("HUD/WinWindow") != null);
		}

		[Fact]
		public void InvaderReachingTheTopLosesTheLevel()
		{
			Run("load level 30");
			// The last move is the one that takes it to the top: the level waits for it to get there.
			Data.looseConditions["moves"] = 4;
			Run("touch 0 20");
			NPC[] dogs = Walkers();
			// Within three rows of the top its marker warns.
			Assert.Equal(new[] { false, false, true }, dogs.Select(n => n.npcMarker.neddleIsOn));
			Run("touch 0 20", "touch 0 20", "touch 0 20");
			Assert.True(dogs[2].winner);
			Assert.False(dogs[2].npcModel.gameObject.activeSelf);
			// One walker reached the top and two are left, which loses the level.
			Assert.Equal((1, 2), (GameControll.instance.winChars, GameControll.instance.leftChars));
			Assert.True(Obj("HUD/LooseWindow") != null);
			Assert.True(Obj("LooseWindow/EndGameTiger/voodie") != null);
			Assert.Equal("Pose_asustado", Get<Spine.Unity.SkeletonAnimation>("LooseWindow/EndGameTiger").AnimationName);
			// The walkers left behind play their win animation when the level is lost.
			Assert.True(Anim(dogs[0], "win"));
		}

		[Fact]
		public void PuzzleWalkerGoesAroundTheBoxAndReachingTheTopWins()
		{
			Run("load level 12");
			// The last move is the one that takes it to the top.
			Data.looseConditions["moves"] = 3;
			Run("swipe 0 20 1 20");
			NPC cat = Walkers()[0];
			// After the first move the walker is at (8,6), the second waypoint of its path.
			Assert.Equal((8, 6), (cat.ren, cat.col));
			Run("swipe 0 20 1 20", "swipe 0 20 1 20");
			Assert.True(cat.winner);
			Assert.Equal(0, (int)Data.winConditions["chars"]);
			Assert.True(Obj("HUD/WinWindow") != null);
			Assert.True(Anim(cat, "win"));
		}

		[Fact]
		public void SpiderLaysTheTowersWebOnTheBlockItClimbsFrom()
		{
			Run("load level 12", "swipe 0 20 1 20");
			NPC spider = Walkers()[1];
			Assert.Equal((NPC.npcType.spider, 1, 10), (spider.typeNpc, spider.ren, spider.col));
			// The condition at (0,10), one row below the spider, is ice and uses the spider's own
			// webMaterial.
			WinCondition web = B(0, 10).winConditionInstance.GetComponent<WinCondition>();
			Assert.Equal(WinCondition.conditionType.ice, web.typeCondition);
			Assert.Same(spider.webMaterial, web.GetComponent<Renderer>().sharedMaterial);
			// The archer beside it only climbs.
			Assert.Null(B(0, 12).winConditionInstance);
		}

		[Fact]
		public void AChainOfComboMinBlocksMakesTheWalkerPlayItsComboAtItsPathsEnd()
		{
			// Two moves along the path, then a six-block chain along column 19, then half a second
			// for the combo to play.
			Run("load level 12", "swipe 0 20 1 20", "swipe 0 20 1 20", "swipe 0 19 1 19 2 19 3 19 4 19 5 19", "wait 0.5");
			Assert.True(Walkers()[0].winner);
			Assert.True(Obj("winParticles(Clone)") != null);
		}
	}
}
