/*
 * Shows an info panel for one of two gifts. ShowInfoWindow first hides every icon, reward and
 * count object, then shows either set 0 with the "collect_A" text and X25, or set 1 with
 * "collect_B" and X50, and opens the panel. CloseInfoWindow hides the panel again.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoSpecialEvent : MonoBehaviour
{
    public GameObject GiftsPanel;
    public Text DesText;
    public Text CoinsText;
    public GameObject[] GifsIcons,RewardsIcons,HowManyTest;

	public void ShowInfoWindow(int numberOfGift)
	{
        // The loop bound comes from GifsIcons, so RewardsIcons and HowManyTest need at least as
        // many entries.
        for (int i = 0; i < GifsIcons.Length; i++)
        {
            GifsIcons[i].SetActive(false);
            RewardsIcons[i].SetActive(false);
            HowManyTest[i].SetActive(false);
        }

        // Only 0 selects the first gift; any other number, negative ones included, shows the
        // second.
        if (numberOfGift ==0)
        {
            DesText.text = GameControll.instance.dataBase.getInGameText("collect_A");
            GifsIcons[0].SetActive(true);
            RewardsIcons[0].SetActive(true);
            HowManyTest[0].SetActive(true);
            CoinsText.text = "X25";
        }
        else
        {
            DesText.text = GameControll.instance.dataBase.getInGameText("collect_B");
            RewardsIcons[1].SetActive(true);
            GifsIcons[1].SetActive(true);
            HowManyTest[1].SetActive(true);
            CoinsText.text = "X50";
        }
        
        GiftsPanel.SetActive(true);
    }

    public void CloseInfoWindow()
    {
        GiftsPanel.SetActive(false);
    }
}
