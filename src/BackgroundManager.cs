using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Manages the behavior of the background in the application.
/// </summary>
public class BackgroundManager : MonoBehaviour
{
    #region Serialized Fields

    /// <summary>
    /// Array of UI Images representing the backgrounds.
    /// </summary>
    [SerializeField]
    private Image[] backgrounds;

    /// <summary>
    /// Array of float values representing the alpha transparency of each background.
    /// </summary>
    [SerializeField]
    private float[] backgroundsAlpha;

    /// <summary>
    /// Maximum alpha transparency value for non-main backgrounds.
    /// </summary>
    [SerializeField]
    private float alphaMax = 0.75f;

    /// <summary>
    /// The gradient level of the main background.
    /// </summary>
    [SerializeField]
    private int gradientLevel = 1;
    #endregion

    #region Unity Lifecycle Methods

    /// <summary>
    /// Called when the script instance is being loaded.
    /// </summary>
    private void Awake()
    {
        // Alpha bookkeeping starts at zero for every background, so the first OpenBackground fades
        // each level in from fully transparent.
        backgroundsAlpha = new float[backgrounds.Length];
        for (int i = 0; i < backgroundsAlpha.Length; i++)
        {
            backgroundsAlpha[i] = 0;
        }
    }

    #endregion

    #region Public Methods

    /// <summary>
    /// Opens the specified background level.
    /// </summary>
    /// <param name="level">The level of the background to open.</param>
    /// <param name="duration">The duration of the transition animation.</param>
    /// <param name="isStacking">Whether the background should be stacked with others.</param>
    public void OpenBackground(int level, float duration, bool isStacking = false)
    {
        // Close previous open background if opening a new one, except when stacking
        if (level > 0)
        {
            // Only levels below the target are checked; any that are fully open are faded out
            // while stacking, so their stored alpha stays 1 and they can be restored later.
            for (int i = 0; i < level; i++)
            {
                if (backgroundsAlpha[i] == 1)
                {
                    CloseBackground(i, duration, true);
                }
            }
        }

        // Transition to target level
        StartCoroutine(LerpValueOverDuration(backgroundsAlpha[level], 1, duration, (result, finished) =>
        {
            backgrounds[level].gameObject.SetActive(true);

            // Update backgrounds alpha array value if not stacking
            if (!isStacking)
            {
                // While stacking, the stored alpha is left alone, so a level hidden beneath
                // another still reads as open (1) for CloseBackground to find.
                backgroundsAlpha[level] = result;
            }

            // Update background color
            Color color = backgrounds[level].color;
            // Only the gradient level reaches full opacity; the others top out at alphaMax, e.g. a
            // result of 1 gives 0.75 with the default.
            color.a = result * (level == gradientLevel ? 1 : alphaMax);
            backgrounds[level].color = color;
        }));
    }

    /// <summary>
    /// Closes the specified background level.
    /// </summary>
    /// <param name="level">The level of the background to close.</param>
    /// <param name="duration">The duration of the transition animation.</param>
    /// <param name="isStacking">Whether the background is being closed as part of a stack.</param>
    public void CloseBackground(int level, float duration, bool isStacking = false)
    {
        // Open previous background visible, unless this one is being covered by a stacked open
        for (int i = level - 1; i >= 0 && !isStacking; i--)
        {
            if (backgroundsAlpha[i] == 1)
            {
                OpenBackground(i, duration, true);
                break;
            }
        }

        StartCoroutine(LerpValueOverDuration(backgroundsAlpha[level], 0, duration, (result, finished) =>
        {
            // Update backgrounds alpha array value if not stacking
            if (!isStacking)
            {
                backgroundsAlpha[level] = result;
            }

            // When the gradient level is hidden under a stack it keeps full colour alpha, and
            // since result is forced to 1 it is never deactivated.
            if (isStacking && level == gradientLevel)
            {
                result = 1;
            }

            // Update background color, scaled as OpenBackground scales it
            Color color = backgrounds[level].color;
            color.a = result * (level == gradientLevel ? 1 : alphaMax);
            backgrounds[level].color = color;

            // Deactivation only happens once the fade has reached zero, so a background that is
            // fading out stays active until the end.
            if (finished && result == 0)
            {
                backgrounds[level].gameObject.SetActive(false);
            }
        }));
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Coroutine to lerp a value over a specified duration.
    /// </summary>
    /// <param name="current">The current value.</param>
    /// <param name="target">The target value.</param>
    /// <param name="duration">The duration over which to lerp.</param>
    /// <param name="result">Action to be performed with the current lerp result and completion status.</param>
    private IEnumerator LerpValueOverDuration(float current, float target, float duration, System.Action<float, bool> result)
    {
        float t = 0f;
        // A zero or negative duration skips the loop, and the callback then runs once with the
        // target value.
        while (t < 1f && duration > 0)
        {
            // t may go past 1, but Mathf.Lerp clamps it, so the last frame's value never
            // overshoots the target.
            t += Time.deltaTime / duration;
            result(Mathf.Lerp(current, target, t), false);
            yield return null;
        }

        // This final call always fires with the exact target, so listeners get a clean end value
        // even when frame steps don't land on 1.
        result(target, true);
    }
    #endregion
}
