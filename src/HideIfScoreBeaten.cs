/*
 * At start, deactivates its object once the best score reaches scoreToBeat.
 */
using System;
using UnityEngine;

[Serializable]
public class HideIfScoreBeaten : MonoBehaviour
{
    public int scoreToBeat;

    void Start()
    {
        if (Globals.bestscore >= scoreToBeat)
            gameObject.SetActive(false);
    }

    void Update()
    {
    }
}
