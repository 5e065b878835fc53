using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		// The store's purchases and what they touch: the price labels, the coin labels, the
		// unlimited-lives timer with the lives counters, and the come-back reminders.
		static void StoreScene(SceneBuilder b, Transform canvas)
		{
			b.Add<NotificationsSystem>("Notifications");

			TakeTime lifesDirector = b.Add<TakeTime>("LifesDirector", canvas);
			GameObject lives = b.Obj("Lives", lifesDirector.transform);
			GameObject unlimitedLives = b.Obj("UnlimitedLives", lifesDirector.transform, false);
			lifesDirector.lives = lives;
			lifesDirector.unlimitedLives = unlimitedLives;

			// The map's coin label, which the store finds by its tag, and the store's own.
			GameObject mapCoins = GameObject.Find("GiftsManager/Coins");
			mapCoins.tag = "CoinsTxt";
			mapCoins.AddComponent<GetCoins>();
			Transform store = GameObject.Find("MapCanvas/Store").transform;
			Text storeCoins = b.Add<Text>("Coins", store);
			storeCoins.text = "" + PlayerPrefs.GetInt("coins");
			storeCoins.gameObject.AddComponent<GetCoins>();

			// The store window sells; each item shows its price on its "Price" label. The lives
			// window's buy button opens it when the coins are short.
			canvas.Find("LifesWindow").GetComponent<BuyLife>().shopWindow = store.gameObject.AddComponent<WindowAnimation>();
			SellItemIAP_Promo sell = store.gameObject.AddComponent<SellItemIAP_Promo>();
			sell.coinsStore = storeCoins.gameObject;
			sell.Lives = lives;
			sell.unlimitedLives = unlimitedLives;
			sell.canvasTab = GameObject.Find("MapCanvas/BottomBar");
			sell.DlcTutorial = canvas.Find("ShowButtonUI").GetComponent<ShowButtonUI>();

			Transform promos = store.Find("Promos/contentPromos");
			sell.promo1 = promos.Find("promo1").gameObject;
			sell.promo2 = promos.Find("promo2").gameObject;
			sell.promo3 = promos.Find("promo3").gameObject;
			sell.promo4 = promos.Find("promo4").gameObject;
			sell.pack1 = Price(b, sell.promo1.transform);
			sell.pack2 = Price(b, sell.promo2.transform);
			sell.pack3 = Price(b, sell.promo3.transform);
			sell.pack4 = Price(b, sell.promo4.transform);

			Transform content = store.Find("Sales/Content");
			sell.fitContent = content.gameObject.AddComponent<ContentSizeFitter>();
			Transform bundles = content.Find("Bundles");
			sell.bundle1 = Price(b, b.Obj("bundle1", bundles).transform);
			sell.bundle2 = Price(b, b.Obj("bundle2", bundles).transform);
			sell.bundle2oldPrice = b.Add<Text>("OldPrice", sell.bundle2.transform.parent);
			sell.offerImg2 = b.Obj("OfferImg", sell.bundle2.transform.parent);
			sell.bundle3 = Price(b, b.Obj("bundle3", bundles).transform);
			sell.bundle4 = Price(b, b.Obj("bundle4", bundles).transform);
			sell.bundle4oldPrice = b.Add<Text>("OldPrice", sell.bundle4.transform.parent);
			sell.offerImg4 = b.Obj("OfferImg", sell.bundle4.transform.parent);
			Transform coins = content.Find("Coins");
			Text[] packs = new Text[7];
			for (int i = 0; i < 7; i++) packs[i] = Price(b, b.Obj("coins" + (i + 1), coins).transform);
			sell.coins1 = packs[0];
			sell.coins2 = packs[1];
			sell.coins3 = packs[2];
			sell.coins4 = packs[3];
			sell.coins5 = packs[4];
			sell.coins6 = packs[5];
			sell.coins7 = packs[6];
			// Buying the DLC pack hides it with its offer.
			sell.dlcPack = b.Obj("DlcPack", b.Obj("DlcOffer", content.Find("Specials")).transform);
			sell.dlc = Price(b, sell.dlcPack.transform);
			store.GetComponentInChildren<SetPromos>(true).dlcPack = sell.dlcPack;

			// The one-time offer window and the flash offer show their own prices.
			Transform offer = store.Find("OfferWindow");
			sell.pack1Win = Price(b, offer);
			sell.pack1Old = b.Add<Text>("OldPrice", offer);
			sell.timeOffer = Price(b, store.Find("FlashOffer"));
		}

		static Text Price(SceneBuilder b, Transform item)
		{
			return b.Add<Text>("Price", item);
		}
	}
}
