using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	/// <summary>Each test starts the game afresh, with its own empty data folder.</summary>
	public abstract class GameTest : IDisposable
	{
		protected readonly string dataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

		protected GameTest()
		{
			Engine.Reset();
			Commands.Start(dataFolder);
		}

		public void Dispose()
		{
			Engine.Reset();
			Directory.Delete(dataFolder, true);
		}

		protected static void Run(params string[] lines) { foreach (string line in lines) Commands.Run(line); }

		protected static GameObject Obj(string path) { return GameObject.Find(path); }

		protected static T Get<T>(string path) { return GameObject.Find(path).GetComponent<T>(); }

		protected static string Text(string path) { return Get<UnityEngine.UI.Text>(path).text; }

		protected static string Txt(string key) { return GameControll.instance.dataBase.getInGameText(key); }

		protected static TowerControll Tower { get { return GameControll.instance.towerControll; } }

		protected static DataBase Data { get { return GameControll.instance.dataBase; } }

		// The block on the tower's cell at row r, column c.
		protected static Block B(int r, int c) { return Tower.blockGrid[r, c].GetComponent<Block>(); }

		protected static float Scale(string path) { return Obj(path).transform.localScale.x; }

		// The furthest level reached is the one after the last passed.
		protected static void PassLevels(int upTo) { for (int i = 1; i <= upTo; i++) SqlQuery.saveLevel(i, 3, 1000, false); }
	}
}
