/*
 * Recycles a decoration around the camera. When it drifts more than 0.97 camera sizes plus 2.56
 * units from the camera on either axis, it jumps to the same distance on the opposite side and
 * takes a random sprite. It starts with a random z rotation. cam must be assigned, since Start
 * only looks up the sprite renderer.
 */
using System;
using UnityEngine;

[Serializable]
public class FlowerCode : MonoBehaviour
{
    public SpriteRenderer sr;
    public Sprite[] flowers;

    public Camera cam;

    void Start()
    {
        sr = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;

        // Random.Range with int bounds excludes the upper value, so the angle is 0 to 359.
        int rand = UnityEngine.Random.Range(0, 360);
        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, rand);
    }

    void Update()
    {

        // With camera size 7 the limit is 0.97*7 + 2.56 = 9.35, so an object 9.4 units left of the
        // camera moves to 9.35 units right.
        if ((transform.position.x - cam.transform.position.x) < -0.97f * cam.orthographicSize - 25.6f / 10f)
        {
            float x = cam.transform.position.x + 0.97f * cam.orthographicSize + 25.6f/10f;

            transform.position = new Vector3(x, transform.position.y, transform.position.z);
            
            // Picks a sprite index by scaling Random.value by 4 and flooring, so flowers needs
            // four entries.
            sr.sprite = flowers[(int)Mathf.Floor(UnityEngine.Random.value * 4)];
        }
        if ((transform.position.x - cam.transform.position.x) > 0.97f * cam.orthographicSize + 25.6f / 10f)
        {
            float x = cam.transform.position.x - 0.97f * cam.orthographicSize - 25.6f / 10f;

            transform.position = new Vector3(x, transform.position.y, transform.position.z);


            sr.sprite = flowers[(int)Mathf.Floor(UnityEngine.Random.value * 4)];
        }

        // The y checks run after the x checks in the same frame, so a diagonal drift can wrap on
        // both axes at once.
        if ((transform.position.y - cam.transform.position.y) < -0.97f * cam.orthographicSize - 25.6f / 10f)
        {
            float y = cam.transform.position.y + 0.97f * cam.orthographicSize + 25.6f / 10f;

            transform.position = new Vector3(transform.position.x, y, transform.position.z);

            sr.sprite = flowers[(int)Mathf.Floor(UnityEngine.Random.value * 4)];
        }
        if ((transform.position.y - cam.transform.position.y) > 0.97f * cam.orthographicSize + 25.6f / 10f)
        {
            float y = cam.transform.position.y - 0.97f * cam.orthographicSize - 25.6f / 10f;

            transform.position = new Vector3(transform.position.x, y, transform.position.z);
            
            sr.sprite = flowers[(int)Mathf.Floor(UnityEngine.Random.value * 4)];
        }
    }
}
