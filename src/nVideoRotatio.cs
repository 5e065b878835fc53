using UnityEngine;

public class nVideoRotatio : MonoBehaviour
{
    public bool rotationWorld;
    public GameObject world;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (rotationWorld)
        {
            // Turns 6 degrees per second around the world X axis once clickRot has been called.
            // Nothing in this class turns it off.
            world.transform.Rotate(Time.deltaTime * 6, 0, 0, Space.World);
        }
    }
    public void clickRot()
    {
        rotationWorld = true;
    }
}
