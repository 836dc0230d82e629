/*
 * Animates an object from startCoordinates to the world position it had at start, over time frames
 * after waiting initialDelay frames, along one of three easing curves. Start records the target,
 * pins one axis if asked and stores the distance. Each Update feeds the progress i/time into the
 * curve, and MoveUsingFunction places the object at start plus distance times the result.
 */
using System;
using UnityEngine;

[Serializable]
public class FlyIn : MonoBehaviour
{
    public directions movement;

    public movetype movtype;

    public Vector2 startCoordinates;
    public float time = 0;
    public int initialDelay = 0;
    public float deviation = 2;
    [HideInInspector]
    public Vector2 tar;
    [HideInInspector]
    public Vector2 dist;

    [HideInInspector]
    public int i = 0;
	void Start ()
    {
        tar = transform.position;
        // xOnly copies the current y into the start so only x moves; yOnly does the same for x.
        if (movement == directions.xOnly)
            startCoordinates.y = transform.position.y;
        if (movement == directions.yOnly)
            startCoordinates.x = transform.position.x;

        transform.position = startCoordinates;
        // The distance is taken after the axis copies, so a pinned axis has zero distance.
        dist.x = tar.x - startCoordinates.x;
        dist.y = tar.y - startCoordinates.y;
	}

	void Update ()
    {
        if (initialDelay <= 0)
        {

            // With time 0 no step runs and the object stays at startCoordinates.
            if (i < time)
            {
                i++;
                if (movtype == movetype.bounceOut)
                    MoveUsingFunction(realbounceout(i / time, deviation));
                else if (movtype == movetype.easeOut)
                    MoveUsingFunction(realeaseout(i / time, deviation));
                else if (movtype == movetype.easeIn)
                    MoveUsingFunction(realeasein(i / time, deviation));
            }
        }
        else
            initialDelay--;
    }

    public void MoveUsingFunction(float f)
    {
        float x = startCoordinates.x + dist.x * f;
        transform.position = new Vector3(x, transform.position.y, transform.position.z);
        float y = startCoordinates.y + dist.y * f;
        transform.position = new Vector3(transform.position.x, y, transform.position.z);
    }

    public float realbounceout(float x, float bounceamount)
    {
        // Returns 0 at progress 0 and 1 at progress 1; with deviation 2 it passes above 1 after
        // about 0.36, so the object overshoots the target and settles back.
        float scale = (float)Math.PI / bounceamount;
        return (Mathf.Pow((scale * x) - scale, 3) + Mathf.Pow((scale*x) - scale, 2)) / (Mathf.Pow(scale, 3) - Mathf.Pow(scale, 2)) + 1;
    }

    public float realeasein(float x, float easeamount)
    {
        // The exponent is deviation plus its square root, about 3.41 for 2, so motion starts
        // slowly.
        return Mathf.Pow(x, easeamount + Mathf.Sqrt(easeamount));
    }

    public float realeaseout(float x, float easeamount)
    {
        // Mirror of ease-in: fast start and slow arrival.
        return -Mathf.Pow(1-x, easeamount + Mathf.Sqrt(easeamount)) + 1;
    }
}
