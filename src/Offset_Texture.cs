/*
 * Scrolls the main texture offset of this renderer's material each frame, at scrollSpeedX and
 * scrollSpeedY units per second since startup.
 */
using UnityEngine;

public class Offset_Texture : MonoBehaviour
{
    public Renderer rend;
    public float scrollSpeedX = 0.5f;
    public float scrollSpeedY = 0.5f;
    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    // Update is called once per frame
    void Update()
    {


        float offsetX = Time.time * scrollSpeedX;
        float offsetY = Time.time * scrollSpeedY;

        // Uses sharedMaterial, so every renderer sharing that material scrolls too.
        rend.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));

    }
}
