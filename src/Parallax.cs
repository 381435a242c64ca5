/*
 * Moves a background sprite by parallexEffect times the camera's X position. Once the camera has
 * passed the sprite, its base position shifts by one sprite width, so the layer repeats.
 */
using UnityEngine;

public class Parallax : MonoBehaviour
{
    float length;
    float startPos;
    public GameObject cam;
    public float parallexEffect;

    // Start is called before the first frame update
    void Start()
    {
        startPos = transform.position.x;
        length = GetComponent<SpriteRenderer>().bounds.size.x;
    }

    void FixedUpdate()
    {
        float temp = (cam.transform.position.x * (1 - parallexEffect  ));
        float dist = (cam.transform.position.x * parallexEffect );
        transform.position = new Vector3(startPos + dist, transform.position.y, transform.position.z);
        // Example: with effect 0.5, width 20 and startPos 0, a camera at X 50 gives temp 25, which
        // is above 20, so startPos becomes 20.
        if (temp > startPos + length)
        {
            startPos += length;
        }
        else if (temp < startPos - length)
        {
            startPos -= length;
        }
    }
}
