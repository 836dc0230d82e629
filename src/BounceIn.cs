/*
 * Grows an object from zero scale to scaleMultiplier over time frames, after waiting initialDelay
 * frames, along one of three easing curves chosen by movtype. Each frame feeds the progress i/time
 * into the curve, and MoveUsingFunction applies the result to both x and y scale.
 */
using System;
using UnityEngine;

[Serializable]
public class BounceIn : MonoBehaviour
{
    public float time = 0;
    public int initialDelay = 0;
    public float deviation = 2;
    [HideInInspector]
    public Vector2 tar;
    [HideInInspector]
    public Vector2 dist;

    [HideInInspector]
    public int i = 0;
    public movetype movtype;

    public float scaleMultiplier = 1;

	void Start ()
    {
        // Starting at zero scale hides the object until its animation begins; z scale is left as
        // it was.
        float x = 0;
        transform.localScale = new Vector3(x, x, transform.localScale.z);
    }

	void Update ()
    {
        if (initialDelay <= 0)
        {

            // i is an int and time a float, so i / time is a fraction rising toward 1; with time 0
            // no step runs and the object stays at zero scale.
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
        float x = f * scaleMultiplier;
        transform.localScale = new Vector3(x, transform.localScale.y, transform.localScale.z);
        float y = f * scaleMultiplier;
        transform.localScale = new Vector3(transform.localScale.x, y, transform.localScale.z);
    }

    public float realbounceout(float x, float bounceamount)
    {
        // Returns 0 at progress 0 and exactly 1 at progress 1; with deviation 2, scale is π/2 and
        // the curve passes above 1 after about 0.36 progress before settling, giving the bounce.
        float scale = (float)Math.PI / bounceamount;
        return (Mathf.Pow((scale * x) - scale, 3) + Mathf.Pow((scale * x) - scale, 2)) / (Mathf.Pow(scale, 3) - Mathf.Pow(scale, 2)) + 1;
    }

    public float realeasein(float x, float easeamount)
    {
        // The exponent is deviation plus its square root, about 3.41 for 2, so growth starts
        // slowly and speeds up.
        return Mathf.Pow(x, easeamount + Mathf.Sqrt(easeamount));
    }

    public float realeaseout(float x, float easeamount)
    {
        return -Mathf.Pow(1-x, easeamount + Mathf.Sqrt(easeamount)) + 1;
    }
}
