using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static partial class Scenes
	{
		// The store's purchases and what they touch: the coin labels, the unlimited-lives timer
		// with the lives counters, and the come-back reminders.
		static void StoreScene(SceneBuilder b, Transform canvas)
		{
			b.Add<NotificationsSystem>("Notifications");

			TakeTime lifesDirector = b.Add<TakeTime>("LifesDirector", canvas);
			b.Obj("Lives", lifesDirector.transform);
			b.Obj("UnlimitedLives", lifesDirector.transform, false);

			// The map's coin label, which the store finds by its tag, and the store's own.
			GameObject mapCoins = GameObject.Find("GiftsManager/Coins");
			mapCoins.tag = "CoinsTxt";
			mapCoins.AddComponent<GetCoins>();
			Text storeCoins = b.Add<Text>("Coins", GameObject.Find("MapCanvas/Store").transform);
			storeCoins.text = "" + PlayerPrefs.GetInt("coins");
			storeCoins.gameObject.AddComponent<GetCoins>();
		}
	}
}
