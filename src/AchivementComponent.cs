/*
 * Builds the achievement list once, fills each card from the game database, and tracks progress
 * toward a gift given every ten completed achievements. OnEnable runs loading before the reward
 * check, because the check reads the completed count that loading adds up. The number of gifts
 * already given is kept in PlayerPrefs under lastAchievementReward; when earned gifts exceed it,
 * the bar fills and a coroutine gives one gift, raises the stored count and hides the window.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchivementComponent : MonoBehaviour
{
    public Text title;
    public AchivementCard[] achivementsCards;
    public Transform achievementCard;
    public Transform cardContainer;
    public Text rewardTxt;
    public Text rewardCount;
    public Text totalTxt;
    public Text totalCount;
    public Slider rewardBar;

    /// <summary>
    /// Maps display position i to a 1-based achievement number: the i-th card created shows
    /// achievement achievementReArangement[i] and is stored at that number minus one. It needs at
    /// least as many entries as the database has achievements.
    /// </summary>
    public int[] achievementReArangement = new int[] { 23, 14, 16, 25, 29, 24, 22, 31, 35, 34, 26, 28, 32, 33, 37, 30, 27, 36, 13, 38, 39, 42, 4, 6, 21, 44, 48, 1, 40, 41, 2, 20, 5, 7, 3, 8, 9, 10, 11, 12, 15, 17, 18, 19, 46, 43, 45, 47, 49, 50, 51, 52 };
    /// <summary>
    /// Set on the first load, so cards are built and counted only once; later enables keep the
    /// first counts.
    /// </summary>
    private bool loadAchievement = false;
    private int counterActualAchievements = 0;
    private int giftEveryXAchievements = 10;
    private float delayForReward = 3f;
    private float delayForBarReward = 3.5f;

    // Start is called before the first frame update
    void Start()
    {
   
        title.text = GameControll.instance.dataBase.getInGameText("AchivementTitle");
        rewardTxt.text = GameControll.instance.dataBase.getInGameText("Victories_reward");
    }

    private void OnEnable()
    {
        rewardCount.text = "00/" + giftEveryXAchievements;
        loadAchivements();
        checkAchievementReward();
    }



    public void loadAchivements()
    {
        if (!loadAchievement)
        {
            loadAchievement = true;
            achivementsCards = new AchivementCard[GameControll.instance.dataBase.achivements.Length];
            Transform newCard;
            for (int i = 0; i < GameControll.instance.dataBase.achivements.Length; i++)
            {
                newCard = Instantiate(achievementCard, cardContainer);
                // Cards enter the container in display order but are stored by achievement number.
                // For example, the first card created goes to slot 22 and shows achievement 23.
                achivementsCards[achievementReArangement[i] - 1] = newCard.GetComponent<AchivementCard>();
            }
            

            for (int i = 0; i < GameControll.instance.dataBase.achivements.Length; i++)
            {
                achivementsCards[achievementReArangement[i] - 1].cardDescription.text = GameControll.instance.dataBase.getInGameText("Achivement_" + achievementReArangement[i]);
                achivementsCards[achievementReArangement[i] - 1].cardTitle.text = GameControll.instance.dataBase.getInGameText("Achivement_" + achievementReArangement[i] + "_t");
                achivementsCards[achievementReArangement[i] - 1].cardCount.text = "" + GameControll.instance.dataBase.achivementStatus(achievementReArangement[i] - 1);
                // The visible ID is the display position, not the achievement number.
                achivementsCards[achievementReArangement[i] - 1].cardID.text = "" + (i + 1);

                // A granted achievement shows the completo GUI text instead of its status and adds
                // one to the completed total.
                if (GameControll.instance.dataBase.achivementGranted(achievementReArangement[i] - 1))
                {
                    achivementsCards[achievementReArangement[i] - 1].cardCount.text = GameControll.instance.dataBase.getGUI_Text("completo");
                    counterActualAchievements++;
                }
            }
          

            totalCount.text = "" + counterActualAchievements + "/" + GameControll.instance.dataBase.achivements.Length;
        }
    }

    [ContextMenu("checkAchievementReward")]
    public void checkAchievementReward() {
        int lastAchievementReward = PlayerPrefs.GetInt("lastAchievementReward");
        // Integer division: 23 completed with a gift every 10 gives 2 earned gifts.
        int numberRewards = counterActualAchievements / giftEveryXAchievements;

        // A missing key reads as 0. Only one gift is given per check even when several are
        // pending, because the coroutine raises the stored count by one.
        if (lastAchievementReward < numberRewards)
        {
            rewardBar.maxValue = giftEveryXAchievements;
            rewardCount.text = "" + giftEveryXAchievements + "/" + giftEveryXAchievements;
            rewardBar.DOValue(giftEveryXAchievements, delayForBarReward, false).SetEase(Ease.OutBounce);
            StartCoroutine(giveRewardCoroutine());
        }
        else
        {
            rewardBar.maxValue = giftEveryXAchievements;
            // Shows progress within the current block: 23 completed shows 3/10.
            rewardCount.text = "" + counterActualAchievements % giftEveryXAchievements + "/" + giftEveryXAchievements;
            rewardBar.DOValue(counterActualAchievements % giftEveryXAchievements, delayForBarReward, false).SetEase(Ease.OutBounce);

        }
    }

    IEnumerator giveRewardCoroutine()
    {
        yield return new WaitForSeconds(delayForReward);
        GiftsManager.Instance.GiveAchievementGift();
        print("Get Prize");
        PlayerPrefs.SetInt("lastAchievementReward", PlayerPrefs.GetInt("lastAchievementReward") + 1);
        // Hides the window through the WindowAnimation component on this object, after the stored
        // count has been raised.
        this.GetComponent<WindowAnimation>().HideWindow();
    }

}
