/*
 * On click, sets the menu's go field to where; only where equal to 1 also shoots the menu arrow at
 * -20 degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickToSkins : MonoBehaviour
{
    public MenuCode menu;
    public int where;

    public MenuArrowCode arrow;

    void Start()
    {
    }

    void Update()
    {
    }

    void OnMouseDown()
    {
        menu.go = where;
        if (where == 1)
            arrow.ShootAtAngleToScene(-20, "");
    }
}
