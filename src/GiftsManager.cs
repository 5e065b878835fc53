using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gives the player's presents: each one is added to the player's stock in PlayerPrefs (coins,
/// unlimited-lives time, each power-up's and booster's counter), and keeps the coin label up to
/// date. It also gives the achievements' milestone reward and shows it in the prize pop-up.
/// </summary>
public class GiftsManager : MonoBehaviour
{
	// The numbers index the prize pop-up's items (UnlimitedPowerUpController.PowerupArray).
	public enum TypeOfPresent
	{
		Varita = 0,
		Avion = 1,
		Taladro = 2,
		TNT = 3,
		Unicornio = 4,
		FlechasBombas = 5,
		CincoMovimientos = 6,
		Escudo = 7,
		Monedas = 8,
		VidasInfinitas = 9,
		CatCupon = 10,
	}

	public class Gift
	{
		public TypeOfPresent type;
		public int quantity;
		public string desText;
		public int icon;
		public int CoinIndex;

		public Gift()
		{
		}

		// The fifth and sixth values are the slot's own layout settings, which the pop-up does
		// not use.
		public Gift(int icon, int quantity, string desText, TypeOfPresent type, int slot, bool highlighted, int coinIndex)
		{
			this.icon = icon;
			this.quantity = quantity;
			this.desText = desText;
			this.type = type;
			CoinIndex = coinIndex;
		}
	}

	public static GiftsManager Instance;

	public Text coinsText;
	public GameObject PrizeObject;
	public VFXPickupManager prizePickUp;

	// What the last map gift gave, and which kind of gift window it was.
	public List<Gift> GivenGifts = new List<Gift>();
	public int GiftIndexType;
	public bool DidUserAlreadyClaimedMapGift;

	// The achievements' milestone reward.
	public int achievementCoins = 100;

	void Awake()
	{
		Instance = this;
	}

	/// <summary>The PlayerPrefs counter that holds each power-up and booster.</summary>
	public static string StockKey(TypeOfPresent type)
	{
		switch (type)
		{
			case TypeOfPresent.Varita: return "ColorPowerUp";
			case TypeOfPresent.Avion: return "RowPowerUp";
			case TypeOfPresent.Taladro: return "ColPowerUp";
			case TypeOfPresent.TNT: return "AreaPowerUp";
			case TypeOfPresent.Unicornio: return "BlockPowerUp";
			case TypeOfPresent.FlechasBombas: return "NumberArrowPowers";
			case TypeOfPresent.Escudo: return "NumberBombsPowers";
			case TypeOfPresent.CincoMovimientos: return "NumberBoxesPowers";
			default: return null;
		}
	}

	public void GivePresent(TypeOfPresent type, int quantity)
	{
		if (type == TypeOfPresent.Monedas)
		{
			PlayerPrefs.SetInt("coins", PlayerPrefs.GetInt("coins") + quantity);
			coinsText.text = string.Empty + PlayerPrefs.GetInt("coins");
		}
		else if (type == TypeOfPresent.VidasInfinitas)
		{
			AddUnlimitedLives(quantity);
		}
		else if (StockKey(type) != null)
		{
			PlayerPrefs.SetInt(StockKey(type), PlayerPrefs.GetInt(StockKey(type)) + quantity);
		}
	}

	// Unlimited lives for the given seconds more, on the lives timer of the "LifesDirector".
	void AddUnlimitedLives(int seconds)
	{
		TakeTime timer = GameObject.Find("LifesDirector").GetComponent<TakeTime>();
		timer.UnlimitedLivesActive(timer.getActualSeconds() + seconds);
		PlayerPrefs.SetInt("Unlimited", 1);
	}

	public void GiveAchievementGift()
	{
		Gift coins = new Gift(1, achievementCoins, "" + achievementCoins, TypeOfPresent.Monedas, 1, false, 0);
		GivePresent(coins.type, coins.quantity);
		GivenGifts = new List<Gift> { coins };
		PrizeObject.SetActive(true);
		prizePickUp.DeactivateBetterRewards();
		prizePickUp.ClaimGifts(GivenGifts);
	}
}
