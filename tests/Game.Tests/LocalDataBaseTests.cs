/*
 * Works on saved data directly through SqlQuery and StackSQL, with no scene loaded: the furthest
 * level for each map, and each window key's row on the stack.
 */
using Xunit;

namespace Game.Tests
{
	public class LocalDataBaseTests : GameTest
	{
		[Fact]
		public void FurthestLevelIsTheOneAfterTheLastPassedOnEachMap()
		{
			Assert.Equal(1, SqlQuery.getMaxLevel());
			SqlQuery.saveLevel(1, 3, 900, false);
			SqlQuery.saveLevel(2, 1, 300, false);
			SqlQuery.saveLevel(1, 2, 100, false);
			SqlQuery.saveLevel(4, 2, 100, true);
			// Levels 1 and 2 on the main map give a furthest level of 3, and level 4 on the DLC
			// map gives 5. Saving level 1 again with 2 stars keeps its 3 stars.
			Assert.Equal(3, SqlQuery.getMaxLevel());
			Assert.Equal(5, SqlQuery.getMaxLevelDLC());
			Assert.Equal(3L, SqlQuery.Scalar("SELECT stars FROM Levels WHERE level = $0 AND dlc = 0", 1));
		}

		[Fact]
		public void WindowStackKeepsEachKeysAvailabilityAndRow()
		{
			StackSQL.YesAvailable("Roulette");
			StackSQL.YesAvailable("Endless");
			StackSQL.NoAvailable("Roulette");
			// Column 2 holds the availability flag, so each key keeps its own value after the
			// other key changes.
			Assert.Equal("0", StackSQL.getValues("Roulette")[2]);
			Assert.Equal("1", StackSQL.getValues("Endless")[2]);
			Assert.Equal(6, StackSQL.getValues("Endless").Count);
			Assert.Equal("9", StackSQL.getValues("Roulette")[5]);
			Assert.Empty(StackSQL.getValues("NoSuchWindow"));
		}
	}
}
