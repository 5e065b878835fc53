/*
 * Sets two labels to localized text from the game's text database on Start, then shades a row of
 * medal images by daily progress. The shading only runs while the "atMaxDailyLevel" pref is 0;
 * otherwise the medals keep whatever look they already had.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoDailyText : MonoBehaviour
{
    [Header("Textos A Traducir")]
    public Text LoyalText;
    public Text InfoOne;

    [Header("Medals Elements")]
    [SerializeField] private Image[] MedalImages;
    [SerializeField] private Material ObscureMaterial;

    // Use this for initialization
    void Start()
    {
        LoyalText.text = GameControll.instance.dataBase.getInGameText("loyaltyRanking");
        InfoOne.text = GameControll.instance.dataBase.getInGameText("loyaltyClaim");

        SetUpMedalsColors();
    }

    public void SetUpMedalsColors()
    {
        if (PlayerPrefs.GetInt("atMaxDailyLevel") == 0)
        {
            Color32 dimColor = new Color32(96, 96, 96, 255);

            for (int i = 0; i < MedalImages.Length; i++)
            {
                // Medal i is lit when its index is below the stored DailyLevel count. For example,
                // with DailyLevel 3 and five medals, medals 0 to 2 are lit, and 3 and 4 get the
                // obscure material and a grey tint.
                if (i < PlayerPrefs.GetInt("DailyLevel"))
                {
                    // Set up the lights 
                    MedalImages[i].material = null;
                    MedalImages[i].color = Color.white;
                }
                else
                {
                    MedalImages[i].material = ObscureMaterial;
                    MedalImages[i].color = dimColor;
                }

            }
        }
    
    }

}
