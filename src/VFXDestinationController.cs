/*
 * Scales its object up to 1.5 times its starting size along a caller-supplied curve, then removes
 * only this component. The GameObject stays, with its final scale.
 */
using System.Collections;
using UnityEngine;

public class VFXDestinationController : MonoBehaviour
{
    public AnimationCurve scaleCurve;
    public float timeScale;
    public float duration;
    private IEnumerator currentState;
    private float currentScale;

    // Start is called before the first frame update
    void Start()
    {
        // Only the x scale is recorded, and the lerp applies it to all axes. If ScalePickup runs
        // before Start, this value is still 0.
        currentScale = transform.localScale[0];
        if (GetComponent<ChangeImage>() != null)
        {
            GetComponent<ChangeImage>().enabled = true;
        }
        
    }

    public void ScalePickup(float newTimeScale, float newDuration, AnimationCurve newScaleCurve)
    {
        this.timeScale = newTimeScale;
        this.duration = newDuration;
        scaleCurve = newScaleCurve;
        ChangeState(Scale());
    }

    IEnumerator Scale()
    {
        float t = 0;
        while (t < 1.0f)
        {
            // Progress per frame is deltaTime * timeScale / duration: timeScale 1 with duration
            // 0.5 finishes in about half a second.
            t += Time.deltaTime * timeScale / duration;
            transform.localScale = Vector3.Lerp(Vector3.one * currentScale, Vector3.one * currentScale * 1.5f, scaleCurve.Evaluate(t));
            
            yield return null;
        }
        Destroy(this);
    }

    public void ChangeState(IEnumerator nextState)
    {
        if (currentState != null)
        {
            // Stops a running scale first, so repeated calls do not leave two coroutines driving
            // the scale.
            StopCoroutine(currentState);
        }
        currentState = nextState;
        StartCoroutine(currentState);
    }
}
