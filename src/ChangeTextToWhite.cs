/*
 * Each frame sets the attached text's alpha to 0.5 for skin 2 and 0.25 otherwise, and its color to
 * white for skin 3 and black for any other skin.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeTextToWhite : MonoBehaviour
{
    DynamicText dt;
    void Start()
    {
        dt = GetComponent(typeof(DynamicText)) as DynamicText;
    }

    void Update()
    {
        if (Globals.skin == 2)
        {
            dt.color.a = .5f;
        }
        else
        {
            dt.color.a = .25f;
        }

        if (Globals.skin == 3)
        {
            dt.color.r = 1;
            dt.color.g = 1;
            dt.color.b = 1;
        }
        else
        {
            dt.color.r = 0;
            dt.color.g = 0;
            dt.color.b = 0;
        }
     }
}
