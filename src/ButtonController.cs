/*
 * Base behaviour for a menu button that is either locked or opens a window. Setting ButtonState
 * switches the lock: Locked hides the caption and the optional button object and shows the lock
 * with a level number, and any other state reverses that. ShowWindow then either plays the shine
 * and shake feedback on a locked button or shows the assigned window.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonController : MonoBehaviour
{
    [SerializeField] protected GameObject lockObject;
    [SerializeField] protected GameObject buttonObject;
    [SerializeField] protected Text buttonText;
    [SerializeField] protected string buttonTextKey;
    [SerializeField] protected WindowAnimation windowToManage;
    [SerializeField] protected UIUVShineController shineController;
    [SerializeField] protected UIObjectShaker shakerController;

    [Space]
    [SerializeField] protected ButtonStates buttonState;
    /// <summary>
    /// Only this setter updates isLocked and the visuals. A state chosen in the Inspector alone
    /// leaves isLocked false until ButtonState is assigned.
    /// </summary>
    public ButtonStates ButtonState { set
        {
            buttonState = value;
            isLocked = buttonState == ButtonStates.Locked;
            SetLocks(isLocked);
        } }

    internal Text lockText;
    protected Button iconButton;
    protected bool isLocked;
    public bool IsLocked { get { return isLocked; } }

    /// <summary>
    /// SetLocks shows this value plus one, so the default 10 is displayed as "11".
    /// </summary>
    internal int unlockLvl = 10;

    protected virtual void Awake()
    {
        iconButton = GetComponentInChildren<Button>();
        // Passing true finds the Text even while the lock object is inactive.
        lockText = lockObject.GetComponentInChildren<Text>(true);

    }


    protected virtual void Start()
    {
        // The caption is localized only when a key is set. An empty key keeps whatever text the
        // Inspector gave it.
        if(!string.IsNullOrEmpty(buttonTextKey))
        {
            buttonText.text = GameControll.instance.dataBase.getInGameText(buttonTextKey);
        }
    }

    public virtual void ShowWindow()
    {
        if(isLocked)
        {
            // A locked button never opens its window. Both feedback controllers must be assigned,
            // since they are used without null checks.
            shineController.IsEffectActive = true;
            shakerController.Shake(0);
            return;
        }

        if(windowToManage != null)
            windowToManage.ShowWindow();
    }

    protected virtual void SetLocks(bool isLocked)
    {
        // Unlocking shows the caption and the button object and hides the lock.
        buttonText.gameObject.SetActive(!isLocked);
        lockObject.SetActive(isLocked);
        if (isLocked)
        {
            lockText.text = ""+ (unlockLvl+1);
            if (buttonObject != null)
            {
                buttonObject.SetActive(false);
            }
        }
        else if (buttonObject != null)
        {
            buttonObject.SetActive(true);
        }
    }

    public enum ButtonStates {Locked, Spin, Video }
}
