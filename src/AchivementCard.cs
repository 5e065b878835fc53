/*
 * Holds one achievement card's texts and slider for other code to fill; Start and Update are
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchivementCard : MonoBehaviour
{
    public Text cardDescription;
    public Text cardReward;
    public Text cardID;
    public Text cardCount;
    public Text cardTitle;
    public Slider bar;

    void Start()
    {

    }

    void Update()
    {

    }
}
