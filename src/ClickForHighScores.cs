/*
 * On click, shoots the menu arrow at 65 degrees with an empty scene name.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickForHighScores : MonoBehaviour
{
    public MenuArrowCode arrow;
    void Start()
    {
    }

    void Update()
    {
    }

    void OnMouseDown()
    {
        arrow.ShootAtAngleToScene(65, "");
        
    }
}
