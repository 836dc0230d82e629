/*
 * At start, destroys its own object unless the shared skin equals skinNumber.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyIfNotSkin : MonoBehaviour
{
    public int skinNumber;

    void Start()
    {
        if (Globals.skin != skinNumber)
            Destroy(gameObject);
    }

    void Update()
    {
    }
}
