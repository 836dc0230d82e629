/*
 * Keeps a tiled ground under the camera by stepping it 3 units vertically or 9 horizontally
 * whenever the camera gets farther than that from it, so the pattern seems endless.
 */
using System;
using UnityEngine;

[Serializable]
public class LawnCode : MonoBehaviour
{
    public Camera cam;

    void Start()
    {
    }

    void Update()
    {
        // Each direction steps at most once per frame; a camera 7 units above moves the lawn up
        // over two frames, from 7 to 4 to 1 units apart.
        if (cam.transform.position.y > transform.position.y + 3)
        {
            float y = transform.position.y + 3;
            transform.position = new Vector3(transform.position.x, y, transform.position.z);
        }

        if (cam.transform.position.y < transform.position.y - 3)
        {
            float y = transform.position.y - 3;
            transform.position = new Vector3(transform.position.x, y, transform.position.z);
        }

        if (cam.transform.position.x > transform.position.x + 9)
        {
            float x = transform.position.x + 9;
            transform.position = new Vector3(x, transform.position.y, transform.position.z);
        }

        if (cam.transform.position.x < transform.position.x - 9)
        {
            float x = transform.position.x - 9;
            transform.position = new Vector3(x, transform.position.y, transform.position.z);
        }
    }
}
