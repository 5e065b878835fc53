using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class airDrier : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(killAnimationCoroutine());
    }

    /// <summary>
    /// Destroys the whole GameObject 2.33 s after Start.
    /// </summary>
    IEnumerator killAnimationCoroutine()
    {
        yield return new WaitForSeconds(2.33f);
        Destroy(this.gameObject);
    }
}
