using UnityEngine;

/// <summary>
/// The store's part of GameControll: each product's price and the currency as the billing
/// service gave them, and the analytics calls the store and the tutorial make, joined to
/// FBAnalytics.
/// </summary>
public partial class GameControll
{
	// Prices for analytics: 1-4 the promos, 5-8 the bundles, 9-15 the coin packs, 16 the special
	// roulette, 17 the DLC pack, 18 the time offer.
	public float pack1cost, pack2cost, pack3cost, pack4cost, pack5cost, pack6cost;
	public float pack7cost, pack8cost, pack9cost, pack10cost, pack11cost, pack12cost;
	public float pack13cost, pack14cost, pack15cost, pack16cost, pack17cost, pack18cost;

	// The store's ISO currency code.
	public string coin;

	// A store purchase: its value and package number. On the map the level is the furthest one.
	public void GA_moneyPurchase(int value, int index, int maxLevel)
	{
		SyveRel.FBAnalytics.GA_moneyPurchase(maxLevel, maxLevel, value, index);
	}

	// A tutorial step: the tutorial is the level's, the step is named like its dialog line.
	public void GA_tutorial(int maxLevel, int step)
	{
		SyveRel.FBAnalytics.GA_tutorial("" + maxLevel, maxLevel + "_" + step);
	}

	// The purchase's revenue in the store's currency.
	public void fiksuCost(float price, int index, string currency)
	{
		// Through decimal, so 0.99f is sent as 0.99.
		SyveRel.FBAnalytics.GA_transaction(SqlQuery.getMaxLevel(), (double)(decimal)price, currency, index);
	}

	// The revenue with its receipt data, for the ad network's records.
	public void appLovinCost(string price, string currency, string extra, string purchaseData, string signature)
	{
		Debug.Log("Revenue: " + price + " " + currency + (extra == "" ? "" : " " + extra) + ", purchase data: " + purchaseData + ", signature: " + signature);
	}
}
