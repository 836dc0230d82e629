/*
 * Drives an arrow that spins in place while easing toward targetlocation. On a mouse click after a
 * short frame delay, it flies along the direction it faces with growing speed. UpdateScore reports
 * level minus 5 to the assigned score text.
 */
using System;
using UnityEngine;

[Serializable]
public class ArrowCode : MonoBehaviour
{
    public modes mode = modes.spin;

    public float spinspeed = 4f;

    public bool flying = false;
    public float flyspeed = .1f;

    public Vector2 targetlocation = new Vector2(0f, 0f);

    public float level = 7;

    public TextCode score;

    public int ready = 5;
	 
    void Start()
	{
	}

    void Update()
    {
        if (!flying)
        {
            // Speed is reset while grounded, so each flight starts at zero and gains 0.05 per
            // frame.
            flyspeed = 0f;
            if (mode == modes.spin)
            {
                transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, transform.eulerAngles.z + spinspeed);
                // Each frame closes a quarter of the remaining gap to the target on each axis, so
                // the arrow glides in instead of jumping.
                transform.localPosition = new Vector3(transform.localPosition.x + (targetlocation.x - transform.localPosition.x)/4, transform.localPosition.y, transform.localPosition.z);
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + (targetlocation.y - transform.localPosition.y)/4, transform.localPosition.z);
            }
        }
        else
        {
            // The z rotation is in degrees; converting to radians lets cos and sin move the arrow
            // along the way it points.
            float angRad = transform.eulerAngles.z / 180 * Mathf.PI;
            transform.localPosition = new Vector3(transform.localPosition.x + flyspeed * Mathf.Cos(angRad), transform.localPosition.y, transform.localPosition.z);
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + flyspeed * Mathf.Sin(angRad), transform.localPosition.z);   

            flyspeed += .05f;
        }

        // ready counts down one per frame before clicks are read, so a click in the first frames
        // (5 by default) does not launch.
        if (ready > 0)
            ready--;
        else if (Input.GetMouseButtonDown(0))
            flying = true;
    }

    public void UpdateScore()
    {
        score.ChangeValue((int)(level - 5));
    }

}
