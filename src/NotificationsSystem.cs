/*
 * Schedules local Android reminders when the scene starts. It uses PlayerPrefs flags so that each
 * reminder is queued only once, until its flag is cleared. Start always queues three one-off
 * reminders for one, two and three days after the first run. Unless the device language is
 * Japanese, it also queues a daily reminder at 10:00 and another at 19:00. Each daily reminder
 * stores the date it was last set and clears its flag on the first start of a later calendar day,
 * so a new one is queued each day the game is opened. Every message comes from
 * GameControll.instance.dataBase, so that instance must exist before Start runs.
 */
using System;
using System.Text;

using UnityEngine;

using System.Security.Cryptography;


public class NotificationsSystem : MonoBehaviour
{
    /// <summary>
    /// Delays are in seconds: 86400 is 24 × 3600, and the next two fields are two and three times
    /// that.
    /// </summary>
    int oneday = 86400;
    int twoday = 172800;
    int threeday = 259200;
    //Notifications
    void Start()
    {
        inicializacion();
        SystemLanguage language = Application.systemLanguage;
        // Japanese-language devices get only the three one-off reminders.
        if (language != SystemLanguage.Japanese) {
            notification24();
            notificationat7oclock();
        }
        
        notificationDay1();
        notificationDay2();
        notificationDay3();
    }

    public void notificationMin1()
    {
        if (!PlayerPrefs.HasKey("NotifMinut1"))
        {
            DateTime fecha = DateTime.Now.AddMinutes(1);
            string mensaje = GameControll.instance.dataBase.getInGameText("notif24");
            // Queued 60 seconds ahead, only while the NotifMinut1 flag is absent, with id 1, which
            // the 10:00 reminder and notificationLauncher also pass.
            LocalNotificationAndroid.SendNotification(1, 60, "KleptoCats Blast", mensaje, new Color32(43, 216, 230, 255), true, true, true, "notify_icon_big", LocalNotificationAndroid.NotificationExecuteMode.Inexact);
            PlayerPrefs.SetString("NotifMinut1", "1");
        }
    }
    private void ProcessNotification(string notification)
    {
    }

    private void DeeplinkCampaignCheck(string promoID, string promoChannel)
    {

    }


    void inicializacion()
    {
    }

    void Update()
    {
    }
    //Metodo para lanzar notificaciones
    //(Anio, mes, dia, hora, minuto, segundo, mensaje 
    public void notificationLauncher(int year, int month, int day, int hour, int minute, int second, string message)
    {

        // An impossible date such as month 13 makes this constructor throw
        // ArgumentOutOfRangeException.
        DateTime cSales = new DateTime(year, month, day, hour, minute, second);
        long ticksSales = cSales.Ticks;
        TimeSpan tsSales = new TimeSpan(ticksSales);

        long ticks = System.DateTime.Now.Ticks;
        TimeSpan ts = new TimeSpan(ticks);
        // Both values are seconds since 1 January of year 1 in local time, so the difference is
        // the delay in seconds: a target two hours ahead gives 7200, and a past target gives a
        // negative number.
        int resta = (int)((tsSales.TotalSeconds) - (ts.TotalSeconds));
        LocalNotificationAndroid.SendNotification(1, resta, "KleptoCats Blast", message, new Color32(43, 216, 230, 255), true, true, true, "notify_icon_big", LocalNotificationAndroid.NotificationExecuteMode.Inexact);

    }

    public void notification24()
    {

        DateTime now = System.DateTime.Now;

        // Stores the day of the last reminder, so "NotifRew" is cleared on the first start of a
        // later day only.
        if (!PlayerPrefs.HasKey("dateRew"))
        {
            PlayerPrefs.SetString("dateRew", "" + now.Ticks);
        }
        else
        {
            // The stored value must be a tick count as written by this method; Convert.ToInt64
            // throws on anything else.
            DateTime dateHistory = new DateTime(System.Convert.ToInt64(PlayerPrefs.GetString("dateRew")));
            // Only calendar dates are compared, so 23:59 on one day and 00:01 on the next count as
            // a new day.
            if ((System.DateTime.Now.Date - dateHistory.Date).TotalDays >= 1)
            {
                PlayerPrefs.DeleteKey("NotifRew");
                PlayerPrefs.SetString("dateRew", "" + now.Ticks);
            }
        }

        System.Random random = new System.Random();
        // The upper bound of Next is exclusive, so number is 1, 2 or 3 and one of three texts is
        // picked.
        int number = random.Next(1, 4);
        string mensaje = "";

        switch (number)
        {
            case 1:
                mensaje = GameControll.instance.dataBase.getInGameText("dailyNotif1");
                break;
            case 2:
                mensaje = GameControll.instance.dataBase.getInGameText("dailyNotif2");
                break;
            case 3:
                mensaje = GameControll.instance.dataBase.getInGameText("dailyNotif3");
                break;
        }
        int hours = 0;
        // Hours until the next 10:00 from the start of this hour: at 15:40, 24 - 5 = 19 hours, less
        // the 40 minutes below. During the 10 o'clock hour it is the next day's 10:00.
        if (now.Hour >= 10)
        {
            hours = 24 - (now.Hour - 10);
        }
        else
        {
            hours = 10 - now.Hour;
        }

        if (!PlayerPrefs.HasKey("NotifRew"))
        {

            DateTime fecha = DateTime.Now.AddHours(hours);
            // Hours count from the top of the current hour, so the minutes and seconds already
            // passed are subtracted: at 09:30:00 the delay is 1 × 3600 − 1800 = 1800 seconds,
            // landing at 10:00.
            LocalNotificationAndroid.SendNotification(1, hours * 60 * 60 - now.Minute * 60 - now.Second, "KleptoCats Blast", mensaje, new Color32(43, 216, 230, 255), true, true, true, "notify_icon_big", LocalNotificationAndroid.NotificationExecuteMode.Inexact);
            // Setting the flag after queuing keeps later starts on the same day from queuing the
            // reminder again.
            PlayerPrefs.SetString("NotifRew", "1");
        }

    }

    public void notificationat7oclock()
    {
        DateTime now = System.DateTime.Now;
        if (!PlayerPrefs.HasKey("date7"))
        {
            PlayerPrefs.SetString("date7", "" + now.Ticks);
        }
        else
        {
            // Uses the same daily rollover as notification24, with its own date7 key and
            // Notif7oclock flag.
            DateTime dateHistory = new DateTime(System.Convert.ToInt64(PlayerPrefs.GetString("date7")));
            if ((System.DateTime.Now.Date - dateHistory.Date).TotalDays >= 1)
            {
                PlayerPrefs.DeleteKey("Notif7oclock");
                PlayerPrefs.SetString("date7", "" + now.Ticks);
            }
        }

        System.Random random = new System.Random();
        // The bound 5 is exclusive, so one of four texts is picked.
        int number = random.Next(1, 5);
        string mensaje = "";

        switch (number)
        {
            case 1:
                mensaje = GameControll.instance.dataBase.getInGameText("rndNotif1");
                break;
            case 2:
                mensaje = GameControll.instance.dataBase.getInGameText("rndNotif2");
                break;
            case 3:
                mensaje = GameControll.instance.dataBase.getInGameText("rndNotif3");
                break;
            case 4:
                mensaje = GameControll.instance.dataBase.getInGameText("rndNotif4");
                break;
        }
        int hours = 0;
        // After the 19:00 hour the target is the next day: at 21:xx, 24 − 2 = 22 hours counted
        // from 21:00 reaches 19:00 tomorrow.
        if (now.Hour > 19)
        {
            hours = 24 - (now.Hour - 19);
        }
        else
        {
            hours = 19 - now.Hour;
        }

        // During the 19:00 hour today's reminder is due, so the flag is cleared and the next
        // day's 19:00 is scheduled in its place.
        if (hours == 0)
        {
            hours = 24;
            // Because the flag is dropped here, every start during the 19:00 hour queues the
            // reminder again.
            PlayerPrefs.DeleteKey("Notif7oclock");
        }

        if (!PlayerPrefs.HasKey("Notif7oclock"))
        {

            DateTime fecha = DateTime.Now.AddHours(hours);
            // Uses id 2, unlike the other reminders here; at 07:20:00 the delay is 12 × 3600 −
            // 1200 = 42000 seconds.
            LocalNotificationAndroid.SendNotification(2, hours * 60 * 60 - now.Minute * 60 - now.Second, "KleptoCats Blast", mensaje, new Color32(43, 216, 230, 255), true, true, true, "notify_icon_big", LocalNotificationAndroid.NotificationExecuteMode.Inexact);
            PlayerPrefs.SetString("Notif7oclock", "1");
        }

    }

	//Send notifications 1, 2 and 3 days after the first install
	public void notificationDay1()
    {

        // This class never clears this flag, so the reminder is queued once, one day after the
        // first start that reaches this line.
        if (!PlayerPrefs.HasKey("NotifDay1"))
        {
            DateTime fecha = DateTime.Now.AddDays(1);
            string mensaje = GameControll.instance.dataBase.getInGameText("notif24");
            LocalNotificationAndroid.SendNotification(3, oneday, "KleptoCats Blast", mensaje, new Color32(43, 216, 230, 255), true, true, true, "notify_icon_big", LocalNotificationAndroid.NotificationExecuteMode.Inexact);
            PlayerPrefs.SetString("NotifDay1", "1");
        }
    }

    public void notificationDay2()
    {
        if (!PlayerPrefs.HasKey("NotifDay2"))
        {
            DateTime fecha = DateTime.Now.AddDays(2);
            string mensaje = GameControll.instance.dataBase.getInGameText("notif48");
            // Queued two days ahead with the notif48 text, under its own flag.
            LocalNotificationAndroid.SendNotification(4, twoday, "KleptoCats Blast", mensaje, new Color32(43, 216, 230, 255), true, true, true, "notify_icon_big", LocalNotificationAndroid.NotificationExecuteMode.Inexact);
            PlayerPrefs.SetString("NotifDay2", "1");
        }
    }

    public void notificationDay3()
    {
        if (!PlayerPrefs.HasKey("NotifDay3"))
        {
            DateTime fecha = DateTime.Now.AddDays(3);
            string mensaje = GameControll.instance.dataBase.getInGameText("notif288");
            // Queued three days ahead; the three one-off reminders use ids 3, 4 and 5 to stay
            // apart.
            LocalNotificationAndroid.SendNotification(5, threeday, "KleptoCats Blast", mensaje, new Color32(43, 216, 230, 255), true, true, true, "notify_icon_big", LocalNotificationAndroid.NotificationExecuteMode.Inexact);
            PlayerPrefs.SetString("NotifDay3", "1");
        }
    }




}
