/*
 * Drops a game-over panel into place. On its first call, FlyIn activates the inner object and
 * plays the sound. Update then bounces the local y from 19.2 to 0 over 40 frames and stops the
 * camera from following.
 */
using System;
using UnityEngine;

[Serializable]
public class GameOverCode : MonoBehaviour
{
    public int go;
    public float i = 0;
    public CameraCode cam;
    public AudioSource sound;

    public GameObject inner;
	
    void Start()
    {

    }

    void Update()
    {
        if (go == 1)
        {
            if (i < 1)
            {
                i += 0.025f;
                // 768/40 is 19.2; Bounce(0) is 0 and Bounce(1) is 1, so y goes from 19.2 to 0,
                // dipping below 0 on the way.
                float y = 768f/40f - 768f/40f * Bounce(i);
                transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
            }
            else
            {
                // Snaps to exactly 0, since 0.025 float steps may not land on 1.
                i = 1; 
                int y = 0;
                transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
                cam.go = false;
            }
        }
    }

    public void FlyIn()
    {
        if (go != 1)
        {
            inner.SetActive(true);
            sound.Play();
        }
        go = 1;
    }

    public float Bounce(float x)
    {
        float pi = (float)Math.PI / 2;
        return (Mathf.Pow(pi * x - pi, 3) + Mathf.Pow(pi * x - pi, 2)) / (Mathf.Pow(pi, 3) - Mathf.Pow(pi, 2)) + 1;
    }
}
