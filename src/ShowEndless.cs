/*
 * Opens the Endless window with a sound, refreshing its power-up items and scaling it up over 0.7
 * seconds. The target scale is smaller on very elongated screens.
 */
using UnityEngine;

public class ShowEndless : MonoBehaviour {
    internal bool extraLargeDevice = false;
    internal float extraLargeDeviceSafeMargin = 0.0f;
    public GameObject windowEndless;
    public AudioClip openWindow;

    [SerializeField]
    private float overrideScale =  0;
    [SerializeField]
    private float eLDOverrideScale = 0;

    private float normalScale = 1;
    private float eLDlScale = .85f;

    private void Start()
    {
      // A serialized value of zero means no override, so the defaults 1 and 0.85 stay.
      normalScale = overrideScale != 0 ? overrideScale : normalScale;
      eLDlScale = eLDOverrideScale != 0 ? eLDOverrideScale : eLDlScale;
    }

    public void showEndless()
    {
        AudioSource.PlayClipAtPoint(openWindow, Camera.main.transform.position);

        // The window must have at least four children, and the fourth must carry
        // PowerUpActivation.
        windowEndless.transform.GetChild(3).GetComponent<PowerUpActivation>().loadItems();
        iTween.ScaleTo(windowEndless, Vector3.one * (isExtraLargeDevice() ? eLDlScale : normalScale), 0.7f);
    }

    public bool isExtraLargeDevice()
    {
        int maxDimen = Screen.width > Screen.height ? Screen.width : Screen.height;
        int minDimen = Screen.width < Screen.height ? Screen.width : Screen.height;

        // Integer division: 2436 by 1125 gives 2, which counts as extra large with a margin of
        // 2436 × 0.09 = 219.24. 1920 by 1080 gives 1, which does not.
        if (maxDimen / minDimen >= 2)
        {
            extraLargeDeviceSafeMargin = maxDimen * 0.09f;
            extraLargeDevice = true;
        }
        else
        {
            extraLargeDeviceSafeMargin = 0;
            extraLargeDevice = false;
        }

        return extraLargeDevice;
    }
}
