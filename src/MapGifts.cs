/*
 * Decides and hands out map gifts from the highest level reached. Start works out the current
 * world's last level as (world + 1) * 35, records whether a gift is waiting, seeds default prefs,
 * shows the first-world gift box, and opens the DLC gift once the DLC map's last level is reached.
 * ShowPresentWindow re-checks the same three cases and runs OpenGiftInMap. That coroutine animates
 * the matching box, waits, and calls OpenWindow, which grants a cat, a cat coupon or three prizes.
 * GiveACat and GiveAPresent then close the boxes and save progress so the same gift does not
 * reopen.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapGifts : MonoBehaviour
{

    /// <summary>
    /// DataBaseLastLevel is re-read from SqlQuery.getMaxLevel at each entry point, so every check
    /// uses the current maximum level.
    /// </summary>
    int DataBaseLastLevel;
    int CurrentWorld;
    int dlcDatabaseLevel;
    int maxLevelInWorld;
    int dlcMaxLevel = 25;

    public GameObject GiftInMap;
    public GameObject SecondGiftInMap;
    public GameObject FirstGiftInMap;

    public float timeToWait;

    public GameObject CatObject;
    public CatPickupController CatPickUp;

    public GameObject PrizeObject;
    public VFXPickupManager prizePickUp;

    int NumberOfPowerUps = 10;
    int LevelGift = 6;
    int NumberOfPrizes = 10;
    int totalOfLevelsPerArea = 70;
    /// <summary>
    /// Slot i of the quantity and label tables pairs with PresentTypes[i]. CreateGifts uses the DLC
    /// tables on the DLC map, where several slots are 0.
    /// </summary>
    int[] PrizesQuantity = {900, 10, 1, 1, 1, 1, 1, 1, 1, 1 };
    int[] PrizesQuantityDLC = { 0, 40, 0, 0, 0, 0, 0, 0, 0, 1 };

    string[] PrizesQuantityText = {"x15", "10", "x1","x1","x1","x1","x1","x1","x1","x1"};
    string[] PrizesQuantityTextDLC = { "x15", "40", "x1", "x1", "x1", "x1", "x1", "x1", "x1", "x1" };

    /// <summary>
    /// CreateGifts fills these ten slots. OpenWindow and GiveAPresent index into them, so
    /// CreateGifts has to run before either of them reads a slot.
    /// </summary>
    GiftsManager.Gift[] gifts = new GiftsManager.Gift[10];
    GiftsManager.TypeOfPresent[] PresentTypes = { GiftsManager.TypeOfPresent.VidasInfinitas, GiftsManager.TypeOfPresent.Monedas, GiftsManager.TypeOfPresent.Varita, GiftsManager.TypeOfPresent.Escudo, GiftsManager.TypeOfPresent.CincoMovimientos, GiftsManager.TypeOfPresent.Avion, GiftsManager.TypeOfPresent.TNT, GiftsManager.TypeOfPresent.Taladro, GiftsManager.TypeOfPresent.FlechasBombas, GiftsManager.TypeOfPresent.Unicornio } ;
    int[] CoinsIndexes = { 0, 2, 0, 0, 0, 0, 0, 0, 0, 0 };

    bool isItACat;

    [SerializeField] AlbumNotificationsController UINotifications;
    [SerializeField] AlbumController Album;

    // Use this for initialization
	void Start()
    {
        DataBaseLastLevel = SqlQuery.getMaxLevel();
        CurrentWorld = GameControll.instance.GetWorldNumber(DataBaseLastLevel);
		// Each world spans 35 levels, so world 0 ends at 35 and world 1 at 70. The mid-world gift
		// sits 18 levels earlier, at 17 or 52.
		maxLevelInWorld = (CurrentWorld + 1) * 35;


		// The first-world gift and an unclaimed mid-world gift or world end all count as a
		// present to open; 0 is stored then, 1 otherwise.
		if((DataBaseLastLevel == maxLevelInWorld && DataBaseLastLevel > PlayerPrefs.GetInt("LastCompletedLevel"))||(DataBaseLastLevel == LevelGift && PlayerPrefs.GetInt("FirstWorldReward") == 0 ) || (DataBaseLastLevel == maxLevelInWorld - 18 && DataBaseLastLevel > PlayerPrefs.GetInt("LastCompletedLevel")))
		{
			PlayerPrefs.SetInt("ThereIsStillApresentHere", 0);
		}
		else
		{
			PlayerPrefs.SetInt("ThereIsStillApresentHere", 1);
		}
			

		// The check above reads these keys before the defaults are written, but GetInt already
		// returns 0 for a missing key, so it sees the same values.
		if (!PlayerPrefs.HasKey("LastCompletedLevel"))
		{
			PlayerPrefs.SetInt("LastCompletedLevel", 0);
		}
			
		if (!PlayerPrefs.HasKey("AlreadyRoll"))
		{
			PlayerPrefs.SetInt("AlreadyRoll", 0);
		}
			
		if (!PlayerPrefs.HasKey("LastGift"))
		{
			PlayerPrefs.SetInt("LastGift", 0);
		}
			
		if (!PlayerPrefs.HasKey("FirstWorldReward"))
		{
			PlayerPrefs.SetInt("FirstWorldReward", 0);
		}


        // The first gift box stays visible until the first-world reward is claimed, and only while
        // the player has not passed level 6.
        if (PlayerPrefs.GetInt("FirstWorldReward") == 0 && DataBaseLastLevel <= LevelGift)
        {
            if(FirstGiftInMap!=null)
                FirstGiftInMap.SetActive(true);
        }
		else
        {
            if(FirstGiftInMap!=null)
                FirstGiftInMap.SetActive(false);
        }

        dlcDatabaseLevel = SqlQuery.getMaxLevelDLC();

        // The DLC gift opens automatically only on the DLC map, once its level reaches 25 and
        // while DlcReward is still 0.
        if (GameControll.instance.dlcMap==true && dlcDatabaseLevel == dlcMaxLevel && PlayerPrefs.GetInt("DlcReward")==0)
        {
            StartCoroutine(OpenGiftInMap());

        }
    }

    /// <summary>
    /// ContextMenu also lets this method run from the component's menu in the editor.
    /// </summary>
    [ContextMenu("Open Gift")]
    public void ShowPresentWindow()
    {
        DataBaseLastLevel = SqlQuery.getMaxLevel();
        CurrentWorld = GameControll.instance.GetWorldNumber(DataBaseLastLevel);
        maxLevelInWorld = (CurrentWorld + 1) * 35;
        // The cat flag starts as true here. OpenGiftInMap clears it only for the mid-world box,
        // which sends that case to the prize or coupon branches of OpenWindow.
        isItACat = true;

        if ((DataBaseLastLevel == maxLevelInWorld && DataBaseLastLevel > PlayerPrefs.GetInt("LastCompletedLevel")) || (DataBaseLastLevel == LevelGift && PlayerPrefs.GetInt("FirstWorldReward") == 0 ) || (DataBaseLastLevel == maxLevelInWorld -18 && DataBaseLastLevel > PlayerPrefs.GetInt("LastCompletedLevel")))
		{
			StartCoroutine(OpenGiftInMap());
		}
    }

    IEnumerator OpenGiftInMap()
    {
        DataBaseLastLevel = SqlQuery.getMaxLevel();
		if (GameControll.instance.dlcMap == false)
		{
			// Level 6 opens the first box without showGift. The mid-world level opens the second
			// box. Any other level uses the main box, as does every DLC-map case.
			if (DataBaseLastLevel != LevelGift)
			{
				if (DataBaseLastLevel == maxLevelInWorld - 18)
				{
                    isItACat = false;
					SecondGiftInMap.GetComponent<GiftBoxController>().showGift();
					SecondGiftInMap.GetComponent<GiftBoxController>().Open();
				}
				else
				{
                    isItACat = true;
					GiftInMap.GetComponent<GiftBoxController>().showGift();
					GiftInMap.GetComponent<GiftBoxController>().Open();
				}

				// The box animation gets timeToWait seconds before the reward window opens. The
				// trailing 3-second wait has nothing after it.
				yield return new WaitForSeconds(timeToWait);
				OpenWindow();
				yield return new WaitForSeconds(3);
			}
			else
			{
                isItACat = true;
                FirstGiftInMap.GetComponent<GiftBoxController>().Open();
				yield return new WaitForSeconds(timeToWait);
				OpenWindow();
				yield return new WaitForSeconds(3);
			}
		}
		else
		{
			GiftInMap.GetComponent<GiftBoxController>().showGift();
			GiftInMap.GetComponent<GiftBoxController>().Open();
			yield return new WaitForSeconds(timeToWait);
			OpenWindow();
			yield return new WaitForSeconds(3);
		}
    }

    void OpenWindow()
    {
		DataBaseLastLevel = SqlQuery.getMaxLevel();

        // At level 6 with the cat flag set, every cat whose UnlockLevel is 6 is unlocked, marked
        // unseen, saved and selected. If no cat matches, catIndex stays 0 and catName stays empty
        // when CatPickUp claims it.
        if (isItACat && DataBaseLastLevel == LevelGift)
        {
            int catIndex = 0;
            string catName = string.Empty;

            for(int i = 0; i < GameControll.instance.Cats.Length; i++)
            {
                if(GameControll.instance.Cats[i].UnlockLevel == DataBaseLastLevel)
                {
                    catIndex = GameControll.instance.Cats[i].UIIndex;
                    catName = GameControll.instance.Cats[i].Name;
                    GameControll.instance.avaibleCats.Add(GameControll.instance.Cats[i].UIIndex);
                    GameControll.instance.Cats[i].Status = (int)GameControll.CatStatus.UNLOCKED;
                    GameControll.instance.SaveCatStatus();
                    GameControll.instance.Cats[i].notificationStatus = (int)GameControll.NotificationStatus.UNSEEN;
                    GameControll.instance.SaveCatNotificationStatus();
                    UINotifications.checkNotifications();
                    PlayerPrefs.SetInt("SelectedCat", catIndex);
                    Album.SetUpCats(true);
                }
            }

            CatObject.SetActive(true);

            CatPickUp.ClaimCat(catIndex, catName);

            GiveACat();

            GiftsManager.Instance.GiftIndexType = 5;
            
        }
        else if (isItACat || DataBaseLastLevel == 17)
		{
            
			// Any other cat-flag case, or level 17, gives a cat coupon. Cats unlocked at this
			// level are set to AVAIBLE rather than UNLOCKED. World 0's mid-world gift is 35 - 18 =
			// 17, so it lands here even though the cat flag is false, while later mid-world gifts
			// such as 52 reach the prize branch.
			for (int i = 0; i < GameControll.instance.Cats.Length; i++)
			{
				if (GameControll.instance.Cats[i].UnlockLevel == DataBaseLastLevel)
				{
                    GameControll.instance.Cats[i].Status = (int)GameControll.CatStatus.AVAIBLE;
					GameControll.instance.SaveCatStatus();
					Album.SetUpCats(false);
				}
			}

            List<GiftsManager.Gift> newGifts = new List<GiftsManager.Gift>();

			// The coupon carries only its type; its numbers are zero and its label is empty.
			GiftsManager.Gift giftToAdd = new GiftsManager.Gift(0,0, string.Empty, GiftsManager.TypeOfPresent.CatCupon, 0, false, 0);

			newGifts.Add(giftToAdd);

            PrizeObject.SetActive(true);
			prizePickUp.DeactivateBetterRewards();

            GiftsManager.Instance.GivenGifts = newGifts;

            prizePickUp.ClaimGifts(newGifts);

            GiveACat();

			GiftsManager.Instance.GiftIndexType = 5;

        }
        else
        {
            // Slots 0 and 1 are always granted, and a third slot comes from a roll.
            CreateGifts();

            List<GiftsManager.Gift> newGifts = new List<GiftsManager.Gift>();

            newGifts.Add(gifts[0]);
            newGifts.Add(gifts[1]);

            // The roll is stored in LastGift, and AlreadyRoll is set to 1. Opening again before
            // GiveAPresent resets AlreadyRoll repeats the same third prize instead of rolling
            // again.
            if (PlayerPrefs.GetInt("AlreadyRoll") == 0)
            {
                // Random.Range with ints excludes the upper bound, so roll is 2 to 9, the
                // Unicornio slot included.
                int roll = UnityEngine.Random.Range(2, NumberOfPowerUps);

                newGifts.Add(gifts[roll]);

                PlayerPrefs.SetInt("LastGift", roll);
                PlayerPrefs.SetInt("AlreadyRoll", 1);
            }
            else
            {
                int lastGift = PlayerPrefs.GetInt("LastGift");

                newGifts.Add(gifts[lastGift]);
            }

            PrizeObject.SetActive(true);
            prizePickUp.ActivateBetterRewards();

            GiftsManager.Instance.GivenGifts = newGifts;

            prizePickUp.ClaimGifts(newGifts);

            GiveAPresent();

            GiftsManager.Instance.GiftIndexType = 5;
        }
    }

    public void GiveACat()
    {
        PlayerPrefs.SetInt("backWinLvl", 0);
		// Closes the box that matches the claimed level: the first-world box, the mid-world box,
		// or the main box for every other level.
		if (DataBaseLastLevel == LevelGift && PlayerPrefs.GetInt("FirstWorldReward") == 0)
		{
            if(FirstGiftInMap!=null)
                FirstGiftInMap.SetActive(false);
		}
		else if (DataBaseLastLevel == maxLevelInWorld - 18)
		{
			if(SecondGiftInMap!=null)
            {
                SecondGiftInMap.GetComponent<GiftBoxController>().hideGift();
                SecondGiftInMap.GetComponent<GiftBoxController>().Close();
            }
				
		}
		else
		{
            if(GiftInMap!=null)
            {
                GiftInMap.GetComponent<GiftBoxController>().hideGift();
                GiftInMap.GetComponent<GiftBoxController>().Close();
            }
				
		}

		int lastGift = PlayerPrefs.GetInt("LastGift");

		if (GameControll.instance.dlcMap == false)
		{
			// LastCompletedLevel records the claimed gift's level, so the "greater than
			// LastCompletedLevel" checks stop matching it. Level 6 also sets FirstWorldReward,
			// which ends that case and hides the first box on later Starts.
			if (DataBaseLastLevel != LevelGift)
			{
				if (DataBaseLastLevel == maxLevelInWorld - 18)
				{
					PlayerPrefs.SetInt("LastCompletedLevel", maxLevelInWorld - 18);
				}
				else
					PlayerPrefs.SetInt("LastCompletedLevel", maxLevelInWorld);
			}
			else
			{
				PlayerPrefs.SetInt("LastCompletedLevel", LevelGift);
				PlayerPrefs.SetInt("FirstWorldReward", 1);
			}

			StackSQL.NoAvailable("Get_giftlvl");
		}
		else
		{
			// On the DLC map only DlcReward is set, which keeps Start from opening the DLC gift
			// again.
			PlayerPrefs.SetInt("DlcReward", 1);
		}
    }

    public void GiveAPresent()
    {
        PlayerPrefs.SetInt("backWinLvl", 0);
        if (DataBaseLastLevel == maxLevelInWorld - 18)
        {
            if(SecondGiftInMap!=null)
            {
                SecondGiftInMap.GetComponent<GiftBoxController>().hideGift();
                SecondGiftInMap.GetComponent<GiftBoxController>().Close();
            }
        }

        int lastGift = PlayerPrefs.GetInt("LastGift");

        // These three grants use the same gifts array as OpenWindow. The third index is the roll
        // OpenWindow stored in LastGift.
        GiftsManager.Instance.GivePresent(gifts[0].type, gifts[0].quantity);

        GiftsManager.Instance.GivePresent(gifts[1].type, gifts[1].quantity);

        // The Third gift is the Unique Present
        GiftsManager.Instance.GivePresent(gifts[lastGift].type, gifts[lastGift].quantity);


        // Off the DLC map, progress is recorded as the mid-world level; on the DLC map DlcReward
        // is set instead.
        if (GameControll.instance.dlcMap == false)
            PlayerPrefs.SetInt("LastCompletedLevel", maxLevelInWorld - 18);
        else
            PlayerPrefs.SetInt("DlcReward", 1);
        // Clearing AlreadyRoll makes the next present roll a new third prize.
        PlayerPrefs.SetInt("AlreadyRoll", 0);

        StackSQL.NoAvailable("Get_giftlvl");
    }

    public void CreateGifts()
    {
        // Builds ten gifts, where slot i takes PresentTypes[i], its quantity and label from the
        // main or DLC table, and CoinsIndexes[i]. For example, off the DLC map slot 1 is Monedas
        // with quantity 10 and label "10", and on the DLC map its quantity is 40.
        for (int i = 0; i < NumberOfPrizes; i++)
        {
            GiftsManager.Gift gift;

			if (GameControll.instance.dlcMap == false)
			{
				// Only slot 0's label gets the localized minutes word appended.
				if (i == 0)
					gift = new GiftsManager.Gift(1, PrizesQuantity[i], PrizesQuantityText[i] + " " + GameControll.instance.dataBase.getInGameText("Time_Minutes"), PresentTypes[i], 1, false, CoinsIndexes[i]);
				else
					gift = new GiftsManager.Gift(1, PrizesQuantity[i], PrizesQuantityText[i], PresentTypes[i], 1, false, CoinsIndexes[i]);
			}
			else
			{
				if (i == 0)
					gift = new GiftsManager.Gift(1, PrizesQuantityDLC[i], PrizesQuantityTextDLC[i] + " " + GameControll.instance.dataBase.getInGameText("Time_Minutes"), PresentTypes[i], 1, false, CoinsIndexes[i]);
				else
					gift = new GiftsManager.Gift(1, PrizesQuantityDLC[i], PrizesQuantityTextDLC[i], PresentTypes[i], 1, false, CoinsIndexes[i]);
			}

			gifts[i] = gift;
        }
    }
}
