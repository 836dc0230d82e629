/*
 * Each frame writes the shared best percentage into the attached text as a players-beaten line.
 */
using System;
using UnityEngine;

[Serializable]
public class KeepBeat : MonoBehaviour
{
    public DynamicText dt;
    void Start()
    {
        dt = GetComponent(typeof(DynamicText)) as DynamicText;
    }

    void Update()
    {
        dt.SetText("YOU BEAT " + Globals.bestpercentage + "% OF PLAYERS");
    }
}
