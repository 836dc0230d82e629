/*
 * When clicked with a best score at or above scoreLimit, sets the menu background's target color
 * for the chosen skin (0 to 3) and stores it as the shared skin.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickToChangeSkin : MonoBehaviour
{
    public int skin;
    public int scoreLimit;

    public MenuBg bg; 

    void OnMouseDown()
    {
        // Below the limit, the click does nothing.
        if (Globals.bestscore >= scoreLimit)
        {
            if (skin == 0)
                bg.tarcolor = new Vector3(184, 80, 80);

            if (skin == 1)
                bg.tarcolor = new Vector3(62, 163, 79);

            if (skin == 2)
                bg.tarcolor = new Vector3(228, 228, 228);

            if (skin == 3)
                bg.tarcolor = new Vector3(20, 20, 20);


            Globals.skin = skin;
        }
    }
}
