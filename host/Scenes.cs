/*
 * Builds each scene in code. Load clears the previous scene and makes sure the GameControll
 * exists, with its DataBase and FBAnalytics; it does this before BeginLoad, so a later load reuses
 * that object. Load then adds a camera and builds either the map or a level. After that it fills
 * the remaining nulls with placeholders, closes the load and runs one frame. Map calls its helpers
 * in a fixed order, because later helpers look up objects that earlier ones made: Store finds
 * ErrorWindow, Gifts finds GiftsManager, CatPickup, Badges and Album, and Tutorials finds
 * MapButtons, RouletteButton and ShowEndless/EndlessWindow. Templates go under a shared inactive
 * Prefabs root.
 */
using System.Linq;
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
			// When an instance is already set, nothing is added, so GameControll and its DataBase
			// carry over from scene to scene.
			if (GameControll.instance != null) return;
			GameControll control = b.Add<GameControll>("GameControll");
			control.dataBase = control.gameObject.AddComponent<DataBase>();
			control.gameObject.AddComponent<SyveRel.FBAnalytics>();
		}

		public static void Load(string scene)
		{
			// The old scene is unloaded first, so name lookups such as Named, Find and the Prefabs
			// search see only the objects of the scene being built.
			Engine.UnloadScene();
			SceneBuilder b = new SceneBuilder();
			EnsureGameControll(b);
			Engine.BeginLoad();
			Camera camera = b.Add<Camera>("Main Camera");
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -10);
			// Only the exact word "map" builds the map. For "level N", the text after its first
			// six characters is parsed: "level 12" gives 12, while "level x" throws from
			// int.Parse. Any other name throws ArgumentException. Either exception leaves Load
			// before FillPlaceholders and EndLoad.
			if (scene == "map") Map(b);
			else if (scene.StartsWith("level ")) Level(b, int.Parse(scene.Substring(6)));
			else throw new System.ArgumentException("no scene " + scene);
			// Placeholders come after all the explicit wiring, so they fill only the fields that
			// are still null, to the default depth of 2.
			b.FillPlaceholders();
			Engine.EndLoad();
			// One frame runs right after the load, so the new scene has already been through a
			// frame when Load returns.
			Engine.Frame();
		}

		static void Map(SceneBuilder b)
		{
			// The canvas's name, MapCanvas, is part of the path that MapWindows later passes to
			// GameObject.Find.
			Transform canvas = b.Add<Canvas>("MapCanvas").transform;

			b.Add<BottomBarTranslation>("BottomBar", canvas).gameObject.AddComponent<ChangeOrder>();

			foreach (string window in new[] { "isItWaitWindow", "isItErrorWindow", "isItLoginWindow" })
			{
				// Substring(4) drops the first four characters, so "isItErrorWindow" becomes the
				// window "ErrorWindow", which Store later looks up by that name.
				NoInternetTranslation t = Window(b, window.Substring(4), canvas).gameObject.AddComponent<NoInternetTranslation>();
				// This sets the bool field whose name matches the string, such as isItErrorWindow,
				// on that window's NoInternetTranslation.
				SceneBuilder.Set(t, window, true);
			}

			InfoDailyText daily = b.Add<InfoDailyText>("InfoDaily", canvas);
			// Five Medal images, Medal0 to Medal4, go into MedalImages.
			SceneBuilder.Set(daily, "MedalImages", b.Many<Image>("Medal", 5, daily.transform));

			InfoSpecialEvent special = b.Add<InfoSpecialEvent>("InfoSpecialEvent", canvas);
			special.GiftsPanel = b.Obj("GiftsPanel", special.transform, false);
			// Each list gets two inactive children under the inactive GiftsPanel.
			special.GifsIcons = b.Objs("GiftIcon", 2, special.GiftsPanel.transform, false);
			special.RewardsIcons = b.Objs("RewardIcon", 2, special.GiftsPanel.transform, false);
			special.HowManyTest = b.Objs("HowMany", 2, special.GiftsPanel.transform, false);
			special.DesText = b.Add<Text>("DesText", special.GiftsPanel.transform);
			special.CoinsText = b.Add<Text>("CoinsText", special.GiftsPanel.transform);

			ShowDescription description = b.Add<ShowDescription>("ShowDescription", canvas);
			description.desc = b.Obj("desc", description.transform, false);
			description.tittle = b.Add<Text>("tittle", description.desc.transform);
			description.description = b.Add<Text>("description", description.desc.transform);
			description.Titulo = "Wool ball";
			description.descripcion = "Match blocks beside it to collect it.";

			b.Add<OpenStampede>("OpenStampede", canvas);

			ShowLeaderBoard leaderBoard = b.Add<ShowLeaderBoard>("ShowLeaderBoard", canvas);
			leaderBoard.tablero = b.Obj("tablero", leaderBoard.transform);
			// The board starts 1000 units to the right of its parent.
			leaderBoard.tablero.transform.localPosition = new Vector3(1000, 0, 0);
			leaderBoard.target = b.Obj("target", leaderBoard.transform);

			b.Add<LastWorldSignal>("LastWorldSignal", canvas);

			BackgroundManager backgrounds = b.Add<BackgroundManager>("Backgrounds", canvas);
			Image[] layers = b.Many<Image>("Background", 3, backgrounds.transform, false);
			// The three background layers start inactive and fully transparent, with alpha 0.
			foreach (Image layer in layers) layer.color = new Color(1, 1, 1, 0);
			SceneBuilder.Set(backgrounds, "backgrounds", layers);
			SceneBuilder.Set(backgrounds, "gradientLevel", 0);

			Transform world = b.Obj("World").transform;
			ActiveRandomGameObject decoration = b.Add<ActiveRandomGameObject>("Decoration", world);
			// Three inactive Decoration children make up the list.
			decoration.gameObjectList = b.Objs("Decoration", 3, decoration.transform, false);

			Offset_Texture water = b.Add<Offset_Texture>("Water", world);
			water.rend = water.gameObject.AddComponent<MeshRenderer>();

			nVideoRotatio rotation = b.Add<nVideoRotatio>("WorldRotation", world);
			rotation.world = b.Obj("Globe", world);

			b.Add<airDrier>("AirDrier", world);

			// The order matters: each helper below may look up objects that the ones before it
			// created.
			MapWindows(b, canvas);
			Store(b, canvas);
			Album(b, canvas);
			Gifts(b, canvas);
			Tutorials(b, canvas);
			StoreScene(b, canvas);

			LookAtCameraMapObject look = b.Add<LookAtCameraMapObject>("MapObjects", world);
			look.MovingObjects = b.Objs("MapObject", 2, look.transform);
			// The two map objects sit at fixed world positions, mirrored left and right below the
			// origin.
			look.MovingObjects[0].transform.position = new Vector3(3, -3, 0);
			look.MovingObjects[1].transform.position = new Vector3(-3, -3, 0);
			foreach (GameObject o in look.MovingObjects) o.AddComponent<MeshRenderer>();
		}

		// A window that opens with a scale tween: closed (scale zero) until its button opens it.
		static WindowAnimation Window(SceneBuilder b, string name, Transform parent)
		{
			WindowAnimation window = b.Add<WindowAnimation>(name, parent);
			// A zero scale keeps the window invisible while its object stays active.
			window.transform.localScale = Vector3.zero;
			return window;
		}

		/// <summary>
		/// This makes a button with a child Text named Label, and returns the button.
		/// </summary>
		static Button ButtonWithLabel(SceneBuilder b, string name, Transform parent)
		{
			Button button = b.Add<Button>(name, parent);
			b.Add<Text>("Label", button.transform);
			return button;
		}

		static void MapWindows(SceneBuilder b, Transform canvas)
		{
			ShowEvent specialEvent = b.Add<ShowEvent>("ShowEvent", canvas);
			specialEvent.windowEvent = Window(b, "EventWindow", specialEvent.transform).gameObject;
			specialEvent.windowEvent2 = Window(b, "EventReminderWindow", specialEvent.transform).gameObject;
			specialEvent.textoReminder = b.Add<Text>("textoReminder", specialEvent.windowEvent2.transform);
			specialEvent.blockPanel = b.Obj("blockPanel", specialEvent.transform, false);
			specialEvent.fTimer = b.Obj("fTimer", specialEvent.transform);
			specialEvent.TimerText = b.Add<Text>("TimerText", specialEvent.fTimer.transform);
			// This path lookup needs the MapCanvas root and its BottomBar child, which Map creates
			// before it calls MapWindows.
			specialEvent.tabMenu = GameObject.Find("MapCanvas/BottomBar");

			ShowEndless endless = b.Add<ShowEndless>("ShowEndless", canvas);
			endless.windowEndless = Window(b, "EndlessWindow", endless.transform).gameObject;
			// Three Part children under the endless window; no field points to them.
			b.Objs("Part", 3, endless.windowEndless.transform);
			b.Add<PowerUpActivation>("Boosters", endless.windowEndless.transform);

			ShowCanjeador redeem = b.Add<ShowCanjeador>("ShowCanjeador", canvas);
			// Both the redeem window and the loading screen start inactive, and each is stored as
			// its GameObject.
			redeem.canjeador = b.Add<InSelectLevel>("RedeemWindow", redeem.transform, false).gameObject;
			redeem.screenLoad = b.Add<Loading>("LoadingScreen", redeem.transform, false).gameObject;

			ShowGift gift = b.Add<ShowGift>("ShowGift", canvas);
			gift.gift = b.Obj("GiftWindow", gift.transform);
			// Unlike the windows made by Window, this one has no WindowAnimation, only a zero
			// scale.
			gift.gift.transform.localScale = Vector3.zero;
			gift.Tittle = b.Add<Text>("Tittle", gift.gift.transform);
			gift.ButonText = b.Add<Text>("ButonText", gift.gift.transform);
			AnimationGift giftBox = b.Add<AnimationGift>("GiftBox", gift.gift.transform);
			giftBox.tapa = b.Add<Image>("tapa", giftBox.transform).gameObject;
			giftBox.tapa.GetComponent<Image>().material = new Material { name = "lid" };

			// LifeShowGet and BuyLife share the LifesWindow object, and BuyLife points back at
			// LifeShowGet.
			LifeShowGet lifes = Window(b, "LifesWindow", canvas).gameObject.AddComponent<LifeShowGet>();
			lifes.gameObject.AddComponent<BuyLife>().LifeWindowController = lifes;
			lifes.btnBuyLifes = ButtonWithLabel(b, "BuyLifes", lifes.transform).gameObject;
			lifes.btnVideoAd = ButtonWithLabel(b, "VideoAd", lifes.transform);
			// The lives counter hangs under the canvas, not under the lives window.
			lifes.Highligth = b.Add<ReadLifes>("LifesCounter", canvas);
			lifes.Highligth.fullLifesSign = b.Obj("FullSign", lifes.Highligth.transform, false);

			Transform buttons = b.Obj("MapButtons", canvas).transform;
			// This wires the same lock and caption fields as LockedButton, plus a caption key, the
			// RouletteWindow, and a shaker and a shine on the roulette button's own object.
			RouletteButtonController roulette = b.Add<RouletteButtonController>("RouletteButton", buttons);
			GameObject lockObject = b.Obj("Lock", roulette.transform, false);
			b.Add<Text>("LockLevel", lockObject.transform);
			SceneBuilder.Set(roulette, "lockObject", lockObject);
			SceneBuilder.Set(roulette, "buttonText", b.Add<Text>("Caption", roulette.transform));
			SceneBuilder.Set(roulette, "buttonTextKey", "Roulette_b");
			SceneBuilder.Set(roulette, "windowToManage", Window(b, "RouletteWindow", canvas));
			SceneBuilder.Set(roulette, "shakerController", roulette.gameObject.AddComponent<UIObjectShaker>());
			SceneBuilder.Set(roulette, "shineController", roulette.gameObject.AddComponent<UIUVShineController>());
			b.Add<Button>("Icon", roulette.transform);
		}

		static void Store(SceneBuilder b, Transform canvas)
		{
			Transform store = b.Add<Translationstore>("Store", canvas).transform;

			SetSales sales = b.Add<SetSales>("Sales", store);
			sales.content = b.Obj("Content", sales.transform).transform;
			// Four section objects under Content, with no components.
			foreach (string item in new[] { "Coins", "Bundles", "Sale", "Specials" }) b.Obj(item, sales.content);

			SetPromos promos = b.Add<SetPromos>("Promos", store);
			promos.contentPromos = b.Obj("contentPromos", promos.transform, false);
			GameObject[] promo = new GameObject[4];
			// The promos are named promo1 to promo4, counting from one. Each is inactive and has
			// its own textoTime label.
			for (int i = 0; i < 4; i++)
			{
				TimerBtn timer = b.Add<TimerBtn>("promo" + (i + 1), promos.contentPromos.transform, false);
				timer.textoTime = b.Add<Text>("textoTime", timer.transform);
				promo[i] = timer.gameObject;
			}
			promos.promo1 = promo[0];
			promos.promo2 = promo[1];
			promos.promo3 = promo[2];
			promos.promo4 = promo[3];

			ShowWinOffer winOffer = b.Add<ShowWinOffer>("ShowWinOffer", store);
			WindowAnimation offerWindow = Window(b, "OfferWindow", store);
			SceneBuilder.Set(winOffer, "offerWindowAnimation", offerWindow);
			// canvas.Find looks for a direct child named ErrorWindow, made by Map's window loop.
			// If that child is missing, Find returns null and GetComponent throws.
			SceneBuilder.Set(winOffer, "noConnectionWin", canvas.Find("ErrorWindow").GetComponent<WindowAnimation>());
			SceneBuilder.Set(winOffer, "storeObject", store.gameObject);

			TimerOffer flashOffer = b.Add<TimerOffer>("FlashOffer", store);
			// ProductData and a WindowAnimation share FlashOffer's object with the TimerOffer.
			flashOffer.gameObject.AddComponent<ProductData>();
			flashOffer.gameObject.AddComponent<WindowAnimation>();
			flashOffer.timer = b.Add<Text>("timer", flashOffer.transform);
		}

		// Templates that the game instantiates live under an inactive root, as prefabs do.
		static Transform Prefabs(SceneBuilder b)
		{
			// If a root named Prefabs already exists, it is reused, so CatSlot, ItemSlot and the
			// achievement Card share one inactive root.
			return (Engine.Roots.Find(r => r.name == "Prefabs") ?? b.Obj("Prefabs", null, false)).transform;
		}

		static GameObject CatSlot(SceneBuilder b)
		{
			// The cat slot is a template under Prefabs, and the album receives it as CatObject.
			AlbumCatItem slot = b.Add<AlbumCatItem>("CatSlot", Prefabs(b));
			Transform t = slot.transform;
			slot.Name = b.Add<Text>("Name", t);
			slot.PhotoContainder = b.Add<Image>("Photo", t);
			slot.Crown = b.Add<Image>("Crown", t).gameObject;
			slot.IndicadorOne = b.Add<Image>("IndicadorOne", t);
			slot.IndicadorTwo = b.Add<Image>("IndicadorTwo", t);
			slot.RandomElement = b.Obj("RandomElement", t, false);
			slot.PrizeElement = b.Obj("PrizeElement", t, false);
			slot.PrizeText = b.Add<Text>("PrizeText", slot.PrizeElement.transform);
			slot.NotificationObject = b.Obj("NewBadge", t, false);
			slot.ExclusiveElements = b.Obj("ExclusiveElements", t, false);
			slot.ExclusiveText = b.Add<Text>("ExclusiveText", slot.ExclusiveElements.transform);
			slot.TimerText = b.Add<Text>("TimerText", slot.ExclusiveElements.transform);
			slot.LevelUnockElements = b.Obj("LevelLock", t, false);
			slot.LevelUnlockNumber = b.Add<Text>("LevelUnlockNumber", slot.LevelUnockElements.transform);
			slot.LevelUnlockText = b.Add<Text>("LevelUnlockText", slot.LevelUnockElements.transform);
			b.Add<Button>("Button", t);
			return slot.gameObject;
		}

		static GameObject ItemSlot(SceneBuilder b)
		{
			ItemObject slot = b.Add<ItemObject>("ItemSlot", Prefabs(b));
			slot.Background = b.Add<Image>("Background", slot.transform);
			slot.ActiveElements = b.Obj("ActiveElements", slot.transform);
			slot.InactiveElements = b.Obj("InactiveElements", slot.transform);
			slot.ItemImage = b.Add<Image>("ItemImage", slot.ActiveElements.transform);
			slot.IndicadorOne = b.Add<Image>("IndicadorOne", slot.transform);
			slot.IndicadorTwo = b.Add<Image>("IndicadorTwo", slot.transform);
			return slot.gameObject;
		}

		static void Album(SceneBuilder b, Transform canvas)
		{
			GiftsManager gifts = b.Add<GiftsManager>("GiftsManager", canvas);
			gifts.coinsText = b.Add<Text>("Coins", gifts.transform);
			// The label starts with the stored "coins" value written as text.
			gifts.coinsText.text = "" + PlayerPrefs.GetInt("coins");

			AlbumController album = Window(b, "Album", canvas).gameObject.AddComponent<AlbumController>();
			Transform t = album.transform;
			Transform tabs = b.Obj("Tabs", t).transform;
			SceneBuilder.Set(album, "CatsButton", b.Add<Image>("CatsButton", tabs).gameObject);
			SceneBuilder.Set(album, "ItemsButton", b.Add<Image>("ItemsButton", tabs).gameObject);
			SceneBuilder.Set(album, "ProgressButton", b.Add<Image>("ProgressButton", tabs).gameObject);
			// These lookups read back, by path, the two tab images created just above. They depend
			// on the Tabs object and those names.
			SceneBuilder.Set(album, "CatsButtonImage", GameObject.Find("Tabs/CatsButton").GetComponent<Image>());
			SceneBuilder.Set(album, "ItemsButtonImage", GameObject.Find("Tabs/ItemsButton").GetComponent<Image>());
			GameObject cats = b.Obj("CatsContainer", t), items = b.Obj("ItemsContainer", t, false), progress = b.Obj("ProgressContainer", t, false);
			SceneBuilder.Set(album, "CatsContainer", cats);
			SceneBuilder.Set(album, "ItemsContainer", items);
			SceneBuilder.Set(album, "ProgressContainer", progress);
			// There is one pivot more than there are cats: 10 cats give 11 pivots.
			SceneBuilder.Set(album, "Pivots", b.Objs("Pivot", 1 + GameControll.instance.Cats.Length, cats.transform).Select(o => o.transform).ToArray());
			// The item page always gets 70 pivots.
			SceneBuilder.Set(album, "PivotsItems", b.Objs("ItemPivot", 70, items.transform).Select(o => o.transform).ToArray());
			// Integer division by 70: 140 levels give 2 world buttons, 139 give 1, and fewer than
			// 70 give none.
			SceneBuilder.Set(album, "worldButons", b.Objs("World", GameControll.instance.numberPlayableLevelsInGame / 70, t, false));
			SceneBuilder.Set(album, "ProgressObjects", b.Add<UnityEngine.UI.ProceduralImage.ProceduralImage>("ProgressFill", progress.transform));
			SceneBuilder.Set(album, "ProgressObjectsSlider", b.Add<Slider>("ProgressSlider", progress.transform));
			SceneBuilder.Set(album, "CatObject", CatSlot(b));
			SceneBuilder.Set(album, "ItemObject", ItemSlot(b));
			SceneBuilder.Set(album, "shopWindow", Window(b, "ShopWindow", canvas));
			SceneBuilder.Set(album, "buyCatWindow", Window(b, "BuyCatWindow", canvas));
			SceneBuilder.Set(album, "ActiveSprite", new Sprite { name = "tabActive" });
			SceneBuilder.Set(album, "InactiveSprite", new Sprite { name = "tabInactive" });
			album.crownSprite = new Sprite { name = "crownColour" };
			album.crownBW = new Sprite { name = "crownGrey" };

			CatInfoWindow info = Window(b, "CatInfoWindow", canvas).gameObject.AddComponent<CatInfoWindow>();
			// CatInfoWindow points at the album, and the album points back at the window's object
			// through InfoWindow.
			info.album = album;
			SceneBuilder.Set(album, "InfoWindow", info.gameObject);
			SceneBuilder.Set(album, "CatParticuleObject", b.Obj("CatParticles", canvas, false));
			// CatPickup starts inactive. Gifts later finds it with Named, which matches inactive
			// objects as well.
			CatPickupController pickup = b.Add<CatPickupController>("CatPickup", canvas, false);
			SceneBuilder.Set(album, "CatPickUp", pickup);

			AlbumNotificationsController badges = b.Add<AlbumNotificationsController>("Badges", canvas);
			badges.NotificationObject = b.Obj("AlbumBadge", badges.transform, false);
			badges.OptionsNotification = b.Obj("OptionsBadge", badges.transform, false);
			badges.AchievementsNotification = b.Obj("AchievementsBadge", badges.transform, false);
			SceneBuilder.Set(album, "UINotifications", badges);
		}

		// A component of the scene being built, found by its object's name, active or not.
		static T Named<T>(string name)
		{
			// First throws when no object has that name. Among objects with the same name, the
			// first one found wins, so the names passed here must be unique. GetComponent gives
			// null when that object lacks T.
			return Engine.AllObjects().First(o => o.name == name).GetComponent<T>();
		}

		// The first box is never shown by MapGifts, only its object set active, so its Box is built shown.
		static GiftBoxController GiftBox(SceneBuilder b, string name, Transform parent, bool shown = false)
		{
			GiftBoxController box = b.Add<GiftBoxController>(name, parent);
			// The inner Box starts inactive unless shown is set.
			box.box = b.Obj("Box", box.transform, shown);
			box.animator = box.gameObject.AddComponent<Animator>();
			return box;
		}

		// The prize pop-up: one item per kind of present, laid on a circle when won.
		static VFXPickupManager PrizePopup(SceneBuilder b, Transform canvas, Transform coinsLabel)
		{
			// The prize pop-up and its two panels start inactive.
			VFXPickupManager prize = b.Add<VFXPickupManager>("Prize", canvas, false);
			SceneBuilder.Set(prize, "BackGroundPanel", b.Obj("BackGroundPanel", prize.transform, false));
			SceneBuilder.Set(prize, "BetterRewards", b.Obj("BetterRewards", prize.transform, false));
			UnlimitedPowerUpController circle = b.Add<UnlimitedPowerUpController>("Circle", prize.transform);
			circle.zIsForward = true;
			SceneBuilder.Set(prize, "powerUpController", circle);
			SceneBuilder.Set(circle, "amazingAnimator", b.Add<Animator>("Amazing", circle.transform));
			SceneBuilder.Set(circle, "freeAnimator", b.Add<Animator>("Free", circle.transform));
			circle.frameFX = b.Obj("FrameFX", circle.transform, false);
			b.Add<ParticleSystem>("Sparks", circle.frameFX.transform);
			circle.frameFXBall = b.Obj("Ball", b.Obj("BallHolder", circle.transform).transform);
			// Five FramePos children are made; the circle holds them as frameFXpos.
			SceneBuilder.Set(circle, "frameFXpos", b.Objs("FramePos", 5, circle.transform).Select(o => o.transform).ToArray());
			Transform bag = b.Obj("Bag", canvas).transform;
			// Both the bag and the coins label get a VFXDestinationController; these two are the
			// targets that each item's finalPosGO is set to below.
			bag.gameObject.AddComponent<VFXDestinationController>();
			coinsLabel.gameObject.AddComponent<VFXDestinationController>();
			string[] kinds = System.Enum.GetNames(typeof(GiftsManager.TypeOfPresent));
			// The table has one entry per position among the present kinds, eleven in all, and the
			// loop reads it by the present's index.
			int[] subtitles = { 1, 2, 3, -1, 4, -1, -1, -1, 0, -1, -1 };
			circle.PowerupArray = new CurveAnimation[kinds.Length];
			for (int i = 0; i < kinds.Length; i++)
			{
				GameObject item = b.Obj(kinds[i], circle.transform, false);
				CurveAnimation flight;
				// Only Monedas gets a coin animation, with three sprites named coins0 to coins2.
				// Every other kind gets an UnlimitedPowerUpAnimation with its typeIndex from the
				// table.
				if (i == (int)GiftsManager.TypeOfPresent.Monedas)
				{
					PickupCoinAnimation coin = item.AddComponent<PickupCoinAnimation>();
					coin.coinImage = item.AddComponent<Image>();
					coin.coinSprites = Enumerable.Range(0, 3).Select(n => new Sprite { name = "coins" + n }).ToArray();
					circle.pickupCoin = coin;
					flight = coin;
				}
				else
				{
					UnlimitedPowerUpAnimation animation = item.AddComponent<UnlimitedPowerUpAnimation>();
					SceneBuilder.Set(animation, "typeIndex", subtitles[i]);
					SceneBuilder.Set(animation, "subtitleGO", b.Add<Text>("Subtitle", item.transform, false).gameObject);
					flight = animation;
				}
				flight.caption = b.Add<Text>("Caption", item.transform, false);
				// Coins fly to the coins label; every other kind flies to the bag.
				flight.finalPosGO = i == (int)GiftsManager.TypeOfPresent.Monedas ? coinsLabel.gameObject : bag.gameObject;
				circle.PowerupArray[i] = flight;
			}
			return prize;
		}

		static void Gifts(SceneBuilder b, Transform canvas)
		{
			// The map's own sound controller, with one AudioSource and a single star clip.
			SoundControll sound = b.Add<SoundControll>("Sound", canvas);
			sound.source = sound.gameObject.AddComponent<AudioSource>();
			sound.starSounds = new[] { new AudioClip { name = "star" } };

			// Named finds the GiftsManager that Album made, so Gifts has to run after Album.
			GiftsManager manager = Named<GiftsManager>("GiftsManager");
			VFXPickupManager prize = PrizePopup(b, canvas, manager.coinsText.transform);
			manager.PrizeObject = prize.gameObject;
			manager.prizePickUp = prize;

			MapGifts gifts = b.Add<MapGifts>("MapGifts", canvas);
			gifts.GiftInMap = GiftBox(b, "GiftInMap", gifts.transform).gameObject;
			gifts.SecondGiftInMap = GiftBox(b, "SecondGiftInMap", gifts.transform).gameObject;
			gifts.FirstGiftInMap = GiftBox(b, "FirstGiftInMap", gifts.transform, true).gameObject;
			// The wait is one second.
			gifts.timeToWait = 1;
			gifts.CatObject = b.Obj("NewCat", gifts.transform, false);
			gifts.CatPickUp = Named<CatPickupController>("CatPickup");
			gifts.PrizeObject = prize.gameObject;
			gifts.prizePickUp = prize;
			SceneBuilder.Set(gifts, "UINotifications", Named<AlbumNotificationsController>("Badges"));
			SceneBuilder.Set(gifts, "Album", Named<AlbumController>("Album"));

			AchivementComponent achievements = Window(b, "Achievements", canvas).gameObject.AddComponent<AchivementComponent>();
			// The achievements window starts fully inactive, on top of the zero scale that Window
			// gives it.
			achievements.gameObject.SetActive(false);
			AchivementCard card = b.Add<AchivementCard>("Card", Prefabs(b));
			// Each of the five text fields gets a child Text named after that field.
			foreach (string field in new[] { "cardDescription", "cardReward", "cardID", "cardCount", "cardTitle" }) SceneBuilder.Set(card, field, b.Add<Text>(field, card.transform));
			achievements.achievementCard = card.transform;
			achievements.cardContainer = b.Obj("Cards", achievements.transform).transform;
		}

		// A locked-until-a-level button: its caption, and the lock with its level.
		static T LockedButton<T>(SceneBuilder b, string name, Transform parent) where T : ButtonController
		{
			T button = b.Add<T>(name, parent);
			GameObject lockObject = b.Obj("Lock", button.transform, false);
			b.Add<Text>("LockLevel", lockObject.transform);
			SceneBuilder.Set(button, "lockObject", lockObject);
			SceneBuilder.Set(button, "buttonText", b.Add<Text>("Caption", button.transform));
			return button;
		}

		// The map's one-time tutorials, the mascot and the window manager.
		static void Tutorials(SceneBuilder b, Transform canvas)
		{
			// MapButtons and its RouletteButton come from MapWindows, so Tutorials has to run
			// after it.
			Transform buttons = canvas.Find("MapButtons");
			ShowButtonUI tutorials = b.Add<ShowButtonUI>("ShowButtonUI", canvas);
			tutorials.rouletteBC = buttons.Find("RouletteButton").GetComponent<RouletteButtonController>();
			// Here LockedButton gets ButtonController itself as T. Its Caption child becomes the
			// endless text.
			tutorials.endless = LockedButton<ButtonController>(b, "EndlessButton", buttons);
			tutorials.btn_Endless_text = tutorials.endless.transform.Find("Caption").GetComponent<Text>();
			SceneBuilder.Set(tutorials.endless, "buttonTextKey", "Endless_b");
			// The path ShowEndless/EndlessWindow leads to the endless window that MapWindows
			// built.
			SceneBuilder.Set(tutorials.endless, "windowToManage", canvas.Find("ShowEndless/EndlessWindow").GetComponent<WindowAnimation>());
			tutorials.starjar = b.Obj("StarJar", buttons);
			tutorials.scoreStar2 = b.Add<Text>("scoreStar2", tutorials.starjar.transform);
			tutorials.shopButton = b.Obj("ShopButton", buttons);
			tutorials.btn_Shop_text = b.Add<Text>("Caption", tutorials.shopButton.transform);
			tutorials.LifesButton = b.Obj("LifesButton", buttons);
			tutorials.AlbumRealButton = b.Obj("AlbumButton", buttons);
			tutorials.DlcButton = b.Obj("DlcButton", buttons);
			tutorials.Buttonbosster = b.Obj("BoosterButton", buttons);
			tutorials.tutorialComponent = b.Obj("TutorialOverlay", buttons);
			tutorials.backPanel = b.Obj("backPanel", tutorials.tutorialComponent.transform, false);
			tutorials.dialogTutorialMAP = b.Obj("Dialog", tutorials.tutorialComponent.transform, false);
			tutorials.dialogText = b.Add<Text>("dialogText", tutorials.dialogTutorialMAP.transform);
			tutorials.tapContinue = b.Add<Text>("tapContinue", tutorials.dialogTutorialMAP.transform);
			tutorials.hand = b.Obj("Hand", tutorials.tutorialComponent.transform, false);
			foreach (string copy in new[] { "starjarFull", "Imageshop", "DlcImage", "LifesImage", "AlbumImageButton", "Imagenbosster", "ContestImage" })
			{
				// Each name is a public field of ShowButtonUI, set to an inactive child named
				// after it. A name with no matching field makes GetField return null, and SetValue
				// then throws.
				typeof(ShowButtonUI).GetField(copy).SetValue(tutorials, b.Obj(copy, tutorials.tutorialComponent.transform, false));
			}
			// These captions come after the loop, because Imageshop and AlbumImageButton are only
			// set inside it.
			tutorials.ImageshopText = b.Add<Text>("Caption", tutorials.Imageshop.transform);
			tutorials.AlbumImageText = b.Add<Text>("Caption", tutorials.AlbumImageButton.transform);
			tutorials.tutorialCanvas = canvas.GetComponent<Canvas>();
			tutorials.MenuWindow = Window(b, "MenuWindow", canvas);
			tutorials.WindowMan = b.Add<ManagerWindow_v2>("WindowManager", canvas);
			// ShowButtonUI and its window manager point at each other.
			tutorials.WindowMan.tutorials = tutorials;

			MoveOnPath marker = b.Add<MoveOnPath>("PlayerMarker", canvas);
			marker.levelLabel = b.Add<Text>("Level", marker.transform);
			marker.levelWindow = Window(b, "LevelWindow", canvas);
			marker.levelWindowText = b.Add<Text>("Level", marker.levelWindow.transform);
			tutorials.levelWindowController = marker;
			// A second Boosters object, this one under LevelWindow; the endless window has its
			// own, and each is reached only through its field.
			tutorials.givePowerUpController = b.Add<PowerUpActivation>("Boosters", marker.levelWindow.transform);

			TyIntroAnimationSequence intro = b.Add<TyIntroAnimationSequence>("Mascot", canvas);
			// The mascot's skeleton is shared: ShowButtonUI gets the same SkeletonGraphic.
			intro.spineTiger = b.Add<Spine.Unity.SkeletonGraphic>("Tiger", intro.transform);
			tutorials.spineTiger = intro.spineTiger;
			b.Add<StarSliderPickup>("StarSlider", canvas);
		}
	}
}
