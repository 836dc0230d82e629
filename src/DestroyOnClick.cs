/*
 * On click, destroys the object assigned to whatToDestroy.
 */
using System;
using UnityEngine;

[Serializable]
public class DestroyOnClick : MonoBehaviour
{
    public GameObject whatToDestroy;

    void OnMouseDown()
    {
        Destroy(whatToDestroy);
    }
}
