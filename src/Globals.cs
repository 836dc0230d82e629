/*
 * Holds static values shared across scenes: best score and percentage, the ad countdown, the
 * current skin (2 by default), a counter and a music flag.
 */
using System;
using UnityEngine;

[Serializable]
public class Globals : MonoBehaviour
{
	[NonSerialized]
    public static int bestscore;
    [NonSerialized]
    public static int bestpercentage;
    void Start()
    {
    }

    void Update()
    {
    }
    [NonSerialized]
    public static int showad = 2;
    [NonSerialized]
    public static int skin = 2;
    [NonSerialized]
    public static int webcounter = 5;
    [NonSerialized]
    public static bool music = true;
}
