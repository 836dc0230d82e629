/*
 * Each frame copies the text of the assigned score object into the attached text.
 */
using System;
using UnityEngine;

[Serializable]
public class KeepScore : MonoBehaviour
{
    DynamicText text;
    public DynamicText score;
    void Start()
    {
        text = GetComponent(typeof(DynamicText)) as DynamicText;
    }

    void Update()
    {
        text.SetText(score.GetText());
    }
}
