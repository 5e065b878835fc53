/*
 * Fades the lid image's material alpha frame by frame while a flag is set, and Start launches a
 * coroutine that waits one frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationGift : MonoBehaviour
{
    private bool startAnimation;
    public GameObject tapa;
    public GameObject caja;

    // Start is called before the first frame update
    void Start()
    {
        startAnim();
    }

    // Update is called once per frame
    void Update()
    {
        Color lidColor = tapa.transform.GetComponent<UnityEngine.UI.Image>().material.color;

        if (startAnimation) {
            // Alpha drops by 0.1 each frame, so an opaque lid at 1.0 takes about ten frames.
            lidColor.a = lidColor.a - .1f;
            // Color is a struct, so the changed copy must be assigned back.
            tapa.transform.GetComponent<UnityEngine.UI.Image>().material.color = lidColor;
            if (lidColor.a == 0)
                startAnimation = false;
        }
    }

    public void startAnim () {
        StartCoroutine( animationRoutine());
    }

    IEnumerator animationRoutine() {

        yield return null;
    }
}
