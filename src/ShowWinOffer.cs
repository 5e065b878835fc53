/*
 * Fills the offer window's texts. For players with the promo1 flag, it calls StackSQL.YesAvailable
 * for "WindowOffer" at most once per 24 hours, checked at each start, keeping the last call time
 * in PlayerPrefs. Its show methods open the offer window, and showWindow2 does so only when a
 * connection is reported.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class ShowWinOffer : MonoBehaviour
{

    [SerializeField]
    private WindowAnimation noConnectionWin;
    [SerializeField]
    private WindowAnimation offerWindowAnimation;
    [SerializeField]
    private GameObject storeObject;
    [SerializeField]
    private Text TittleOffer;
    [SerializeField]
    private Text BottomOffer;


    void Start()
    {
        // Both labels are optional; an unassigned one is skipped.
        if (BottomOffer != null)
        {
            BottomOffer.text = GameControll.instance.dataBase.getInGameText("buy_ns");
        }
        if (TittleOffer != null)
        {
            TittleOffer.text = GameControll.instance.dataBase.getInGameText("OfferTitle");
        }


        if (PlayerPrefs.GetInt("promo1") == 1)
        {

            if (!PlayerPrefs.HasKey("WinOffer"))
            {
                long ticks = System.DateTime.Now.Ticks;
                TimeSpan ts = new TimeSpan(ticks);
                // Seconds since year 1 are stored as text and parsed back below, and the first
                // start makes the call at once.
                PlayerPrefs.SetString("WinOffer", "" + ts.TotalSeconds);
                StackSQL.YesAvailable("WindowOffer");
            }
            else
            {

                double myTS = double.Parse(PlayerPrefs.GetString("WinOffer"));
                long ticks = System.DateTime.Now.Ticks;
                TimeSpan ts = new TimeSpan(ticks);
                double resta = ts.TotalSeconds - myTS;
                // 86400 seconds is one day; the stored time is reset only when the call is made,
                // so the next call comes at least a day after this one.
                if (resta > 86400)
                {
                    StackSQL.YesAvailable("WindowOffer");
                    PlayerPrefs.SetString("WinOffer", "" + ts.TotalSeconds);
                }
                else
                {

                }
            }

        }
    }


    public void showWindow()
    {
        offerWindowAnimation.ShowWindow();
    }

    public void showWindow2()
    {

        // Both Unity's reachability check and InternetClass.hasConnection must report a
        // connection; otherwise the no-connection window opens.
        if (Application.internetReachability != NetworkReachability.NotReachable && InternetClass.hasConnection())
        {
            Debug.Log("Clicked Store");
            offerWindowAnimation.ShowWindow();
        }
        else
        {
            Debug.Log("Error. Check internet connection!");
            noConnectionWin.ShowWindow();
        }
    }

    private void OnEnable()
    {
        // Runs each time this component is enabled, switching the store object on.
        storeObject.SetActive(true);
    }

}
