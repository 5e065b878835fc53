/*
 * Fills a connection-status window with localized text on Start. Three flags pick the description
 * (wait, error or login) and are checked in that order, so the first flag set wins. The error
 * variant also fills both error labels with the same text.
 */
using UnityEngine;
using UnityEngine.UI;
public class NoInternetTranslation : MonoBehaviour
{
    [SerializeField]
    private Text descriptionText;

    [SerializeField]
    private Text ButtonText;

    [SerializeField]
    private Text ErrorText;
    [SerializeField]
    private Text ErrorTextFB;

    [SerializeField]
    private bool isItWaitWindow;

    [SerializeField]
    private bool isItErrorWindow;

    [SerializeField]
    private bool isItLoginWindow;

    // Use this for initialization
    void Start()
    {
        if (isItWaitWindow)
        {
            descriptionText.text = GameControll.instance.dataBase.getInGameText("conWait");
        }
        else if (isItErrorWindow)
        {
            descriptionText.text = GameControll.instance.dataBase.getInGameText("errorConect");
            ErrorText.text = GameControll.instance.dataBase.getInGameText("errorWindow");
            ErrorTextFB.text = GameControll.instance.dataBase.getInGameText("errorWindow");
        }
        else if (isItLoginWindow)
        {
            descriptionText.text = GameControll.instance.dataBase.getInGameText("conLogin");
        }

        // The button label is set whichever flag is on, even when none is, so ButtonText must be
        // assigned on every window using this component.
        ButtonText.text = GameControll.instance.dataBase.getInGameText("next");
    }
}
