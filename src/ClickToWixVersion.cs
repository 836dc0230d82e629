/*
 * On click, opens a fixed web page address through the platform.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickToWixVersion : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }

    void OnMouseDown()
    {
        Application.OpenURL("http://www.studio-games.example/game.asp?id=36");
    }
}
