/*
 * On the first click, shoots the menu arrow at -85 degrees and starts a 50-frame countdown, after
 * which a fixed web page opens once.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickForMoreGames : MonoBehaviour
{
    public MenuArrowCode arrow;

    public int i = -1;
    
    void Start()
    {
    }

    void Update()
    {
        if (i > 0)
            i--;
        if (i == 0)
        {
            Application.OpenURL("http://www.studio-games.example");
            i--;
        }
    }

    void OnMouseDown()
    {
        // -1 marks idle, so clicks during or after the countdown are ignored.
        if (i == -1)
        {
            i = 50;
            arrow.ShootAtAngleToScene(-85, "");
        }
        
    }
}
