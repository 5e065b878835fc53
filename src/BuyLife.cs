using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The buy button of the lives window, with a reference back to the window's controller: with
/// enough coins it fills the lives for the price, else it opens the store.
/// </summary>
public class BuyLife : MonoBehaviour
{
	public LifeShowGet LifeWindowController;
	public WindowAnimation shopWindow;
	public int price = 900;

	void Start()
	{
		LifeWindowController.btnBuyLifes.transform.GetChild(0).GetComponent<Text>().text = "" + price;
	}

	public void Buy()
	{
		if (PlayerPrefs.GetInt("coins") < price)
		{
			shopWindow.ShowWindow();
			return;
		}
		GiftsManager.Instance.GivePresent(GiftsManager.TypeOfPresent.Monedas, -price);
		PlayerPrefs.SetInt("Lifes", 5);
		SyveRel.FBAnalytics.GA_lifesPurchase(SqlQuery.getMaxLevel(), false);
		LifeWindowController.GetComponent<WindowAnimation>().HideWindow();
	}
}
