/*
 * On click, opens a fixed app profile link through the platform.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickToFacebook : MonoBehaviour
{
    void Start()
    {
    }

    void OnMouseDown()
    {
        Application.OpenURL("fb://profile/000000000000000");
    }
}
