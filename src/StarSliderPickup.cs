using UnityEngine;
using Spine.Unity.Examples;

/// <summary>
/// Start and Update have empty bodies, so this component runs no logic.
/// </summary>
public class StarSliderPickup : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


}
