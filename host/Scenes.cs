using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	/// <summary>
	/// The game's scenes, built in code: the objects, the game's real components on them, and
	/// the references between them that the jobs use. What is left null gets a placeholder.
	/// </summary>
	public static partial class Scenes
	{
		// GameControll and its DataBase live across scenes, as DontDestroyOnLoad keeps them.
		static void EnsureGameControll(SceneBuilder b)
		{
			if (GameControll.instance != null) return;
			GameControll control = b.Add<GameControll>("GameControll");
			control.dataBase = control.gameObject.AddComponent<DataBase>();
		}

		public static void Load(string scene)
		{
			Engine.UnloadScene();
			Engine.BeginLoad();
			SceneBuilder b = new SceneBuilder();
			EnsureGameControll(b);
			Camera camera = b.Add<Camera>("Main Camera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -10);
			if (scene == "map") Map(b);
			else if (scene.StartsWith("level ")) Level(b, int.Parse(scene.Substring(6)));
			else throw new System.ArgumentException("no scene " + scene);
			b.FillPlaceholders();
			Engine.EndLoad();
			Engine.Frame();
		}

		static void Map(SceneBuilder b)
		{
			Transform canvas = b.Add<Canvas>("MapCanvas").transform;

			b.Add<BottomBarTranslation>("BottomBar", canvas);

			foreach (string window in new[] { "isItWaitWindow", "isItErrorWindow", "isItLoginWindow" })
			{
				NoInternetTranslation t = b.Add<NoInternetTranslation>(window.Substring(4), canvas);
				SceneBuilder.Set(t, window, true);
			}

			InfoDailyText daily = b.Add<InfoDailyText>("InfoDaily", canvas);
			SceneBuilder.Set(daily, "MedalImages", b.Many<Image>("Medal", 5, daily.transform));

			InfoSpecialEvent special = b.Add<InfoSpecialEvent>("InfoSpecialEvent", canvas);
			special.GiftsPanel = b.Obj("GiftsPanel", special.transform, false);
			special.GifsIcons = b.Objs("GiftIcon", 2, special.GiftsPanel.transform, false);
			special.RewardsIcons = b.Objs("RewardIcon", 2, special.GiftsPanel.transform, false);
			special.HowManyTest = b.Objs("HowMany", 2, special.GiftsPanel.transform, false);

			ShowDescription description = b.Add<ShowDescription>("ShowDescription", canvas);
			description.desc = b.Obj("desc", description.transform, false);
			description.tittle = b.Add<Text>("tittle", description.desc.transform);
			description.description = b.Add<Text>("description", description.desc.transform);
			description.Titulo = "Wool ball";
			description.descripcion = "Match blocks beside it to collect it.";

			b.Add<OpenStampede>("OpenStampede", canvas);

			ShowLeaderBoard leaderBoard = b.Add<ShowLeaderBoard>("ShowLeaderBoard", canvas);
			leaderBoard.tablero = b.Obj("tablero", leaderBoard.transform);
			leaderBoard.tablero.transform.localPosition = new Vector3(1000, 0, 0);
			leaderBoard.target = b.Obj("target", leaderBoard.transform);

			b.Add<LastWorldSignal>("LastWorldSignal", canvas);

			BackgroundManager backgrounds = b.Add<BackgroundManager>("Backgrounds", canvas);
			Image[] layers = b.Many<Image>("Background", 3, backgrounds.transform, false);
			foreach (Image layer in layers) layer.color = new Color(1, 1, 1, 0);
			SceneBuilder.Set(backgrounds, "backgrounds", layers);
			SceneBuilder.Set(backgrounds, "gradientLevel", 0);

			Transform world = b.Obj("World").transform;
			ActiveRandomGameObject decoration = b.Add<ActiveRandomGameObject>("Decoration", world);
			decoration.gameObjectList = b.Objs("Decoration", 3, decoration.transform, false);

			Offset_Texture water = b.Add<Offset_Texture>("Water", world);
			water.rend = water.gameObject.AddComponent<MeshRenderer>();

			nVideoRotatio rotation = b.Add<nVideoRotatio>("WorldRotation", world);
			rotation.world = b.Obj("Globe", world);

			b.Add<airDrier>("AirDrier", world);

			LookAtCameraMapObject look = b.Add<LookAtCameraMapObject>("MapObjects", world);
			look.MovingObjects = b.Objs("MapObject", 2, look.transform);
			look.MovingObjects[0].transform.position = new Vector3(3, -3, 0);
			look.MovingObjects[1].transform.position = new Vector3(-3, -3, 0);
			foreach (GameObject o in look.MovingObjects) o.AddComponent<MeshRenderer>();
		}
	}
}
