/*
 * Flaps a wing by setting its local z rotation to amount times the sine of a phase that grows by
 * speed each frame; left wings start a quarter cycle ahead of right ones.
 */
using System;
using UnityEngine;

[Serializable]
public class BeeWing : MonoBehaviour
{

    public float amount = 10;
    public float speed = 0.8f; // Higher is faster
    public bool leftWing = true;
    private float i;

	void Start ()
	{
        if (leftWing)
            i = (float)Math.PI / 2;
        else
            i = 0;
    }

	void Update ()
	{
        i += speed;
        float value = amount * Mathf.Sin(i);
        Vector3 tmp = transform.localEulerAngles;
        tmp.z = value;
        transform.localEulerAngles = tmp;
	}
}
