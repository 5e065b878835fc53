using UnityEngine;

/// <summary>
/// Controls the notifications related to the album and configuration settings.
/// </summary>
public class AlbumNotificationsController : MonoBehaviour
{
    #region Public Fields

    /// <summary>
    /// Reference to the notification indicator GameObject.
    /// </summary>
    public GameObject NotificationObject;

    /// <summary>
    /// Reference to the optional settings notification indicator GameObject.
    /// </summary>
    public GameObject OptionsNotification;

    /// <summary>
    /// Achievemnts button
    /// </summary>
    public GameObject AchievementsNotification;

    #endregion

    #region Private Methods

    /// <summary>
    /// Initializes the component.
    /// </summary>
    private void Start()
    {
        checkNotifications();

        // On first launch random selection is turned on. Whenever it is on, a random cat is picked
        // from avaibleCats at each start, so that list must not be empty.
        if (!PlayerPrefs.HasKey("RandomSelectionActive"))
        {
            PlayerPrefs.SetInt("RandomSelectionActive", 1);
            int index = Random.Range(0, GameControll.instance.avaibleCats.Count);
            PlayerPrefs.SetInt("SelectedCat", GameControll.instance.avaibleCats[index]);
        }
        else if (PlayerPrefs.GetInt("RandomSelectionActive") == 1)
        {
            int index = Random.Range(0, GameControll.instance.avaibleCats.Count);
            PlayerPrefs.SetInt("SelectedCat", GameControll.instance.avaibleCats[index]);
        }
    }

    /// <summary>
    /// Checks for use notifications and updates the UI accordingly.
    /// </summary>
    public void checkNotifications()
    {
        bool catFound = false;
        bool achivementsFound = false;

        for (int i = 0; i < GameControll.instance.Cats.Length; i++)
        {
            // Any one unseen cat is enough to show the badge, so the scan stops at the first
            // match.
            if (GameControll.instance.Cats[i].notificationStatus == (int)GameControll.NotificationStatus.UNSEEN)
            {
                NotificationObject.SetActive(true);
                catFound = true;
                break;
            }
        }

        if (!catFound)
        {
            NotificationObject.SetActive(false);
        }

        if (GameControll.instance.dataBase.availableAchievementReward())
        {
            AchievementsNotification.SetActive(true);
            achivementsFound = true;
        }

        if (!achivementsFound)
        {
            AchievementsNotification.SetActive(false);
        }

        // The options badge stays lit while either a cat notification or a claimable achievement
        // reward is pending.
        if (!catFound && !achivementsFound)
        {
            OptionsNotification.SetActive(false);
        }
        else
        {
            OptionsNotification.SetActive(true);
        }
    }
    #endregion
}
