using UnityEngine;
/// <summary>
/// Holds a reference to a levels object and has no behaviour.
/// </summary>
public class NumbersScript : MonoBehaviour
{
    public GameObject levels;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
