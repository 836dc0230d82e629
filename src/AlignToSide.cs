/*
 * Sets the object's local x once at start, placing it at the left or right edge of a view whose
 * half-width is 9.6 divided by the screen's height-to-width ratio, moved inward by offset.
 */
using System;
using UnityEngine;

[ExecuteInEditMode, Serializable]
public class AlignToSide : MonoBehaviour
{
    public sides side;
    public float offset = 0;
    void Start()
    {
        float ratio = 0f;
        Vector2 res = new Vector2(Screen.width, Screen.height);
        // With a 1920x1080 screen the ratio is 0.5625, so left x is -9.6/0.5625 + offset, about
        // -17.07 + offset.
        ratio = res.y / res.x;
        if(side == sides.left)
        {
            float val = -9.6f / ratio + offset;
            Vector3 pos = transform.localPosition;
            pos.x = val;
            transform.localPosition = pos;
        }
        if (side == sides.right)
        {
            float val = 9.6f / ratio - offset;
            Vector3 pos = transform.localPosition;
            pos.x = val;
            transform.localPosition = pos;
        }
    }
}
