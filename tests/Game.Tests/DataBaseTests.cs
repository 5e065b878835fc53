/*
 * Loads the map scene and reads the game's DataBase directly. Each text table answers its own keys
 * and hands back any key it lacks unchanged. Tutorial lines are looked up by level_step keys such
 * as 1_1, and a missing step gives null.
 */
using Xunit;

namespace Game.Tests
{
	public class DataBaseTests : GameTest
	{
		[Fact]
		public void EachTableAnswersItsOwnKeysAndAMissingKeyComesBackAsItself()
		{
			Host.Scenes.Load("map");
			DataBase dataBase = GameControll.instance.dataBase;
			Assert.Equal("Store", dataBase.getInGameText("n_store"));
			Assert.Equal("Claim", dataBase.getGUI_Text("recalamarReg"));
			Assert.Equal("recalamarReg", dataBase.getInGameText("recalamarReg"));
			Assert.Equal("no_such_key", dataBase.getItemDesText("no_such_key"));
		}

		[Fact]
		public void TutorialLinesAreReadByLevelAndStep()
		{
			Host.Scenes.Load("map");
			Assert.StartsWith("<color=#2c9aa9>", (string)GameControll.instance.dataBase.tutorialWoolyDialogENG["1_1"]);
			Assert.Null(GameControll.instance.dataBase.tutorialWoolyDialogENG["1_99"]);
		}
	}
}
