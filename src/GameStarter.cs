/*
 * Runs a splash transition on a black sprite that survives scene loads. After 200 frames it fades
 * in by 15 alpha per frame, loads the Menu scene, then fades out by 15 per frame and destroys
 * itself.
 */
using System;
using UnityEngine;

[Serializable]
public class GameStarter : MonoBehaviour
{
    public int i = 200;
    public int j;
    public int k = 255;
    public SpriteRenderer sr;

    void Start()
    {
        sr = GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
    }

    void Awake()
    {
        // Kept across loads so the fade-out can finish in the Menu scene.
        DontDestroyOnLoad(transform.gameObject);
    }

    void Update()
    {
        if (i > 0)
        {
            i--;
        }
        else
        {
            if (j < 255)
            {
                // j goes 15, 30 and so on to 255 in 17 steps, landing on 255 exactly.
                j += 15;
                sr.color = new Color32(0, 0, 0, (byte)j);
            }
            else
            {
                // k at 255 means the scene has not been loaded yet; dropping it to 254 keeps the
                // load to one call.
                if (k == 255)
                {
                    Application.LoadLevel("Menu");

                    sr.color = new Color32(0, 0, 0, 255);
                    k--;
                }
                else
                {
                    if (k > 0)
                    {
                        // From 254, steps of 15 reach 14, then the next step clamps to 0.
                        k -= 15;
                        if (k <= 0)
                            k = 0;

                        sr.color = new Color32(0, 0, 0, (byte)k);
                    }
                    else
                    {
                        sr.color = new Color32(0, 0, 0, 0);
                        Destroy(gameObject);
                    }
                }
            }
        }
    }
}
