/*
 * Each frame shows the shared best score in the attached text with a label.
 */
using System;
using UnityEngine;

[Serializable]
public class KeepBest : MonoBehaviour
{
    DynamicText text;
    void Start()
    {
        text = GetComponent(typeof(DynamicText)) as DynamicText;
    }

    void Update()
    {
        text.SetText("YOUR BEST: " + Globals.bestscore);
    }
}
