/*
 * Follows two targets with an orthographic camera while the spinner is alive, easing its position
 * toward their midpoint and its size toward a value based on their distance. The background is
 * rescaled each frame to match the camera size. Awake counts down a shared counter that decides
 * when to show the ad object.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraCode : MonoBehaviour
{
	    public Transform target1;
        public Transform target2;

        public Camera cam;
        public float camsize = 4;

        public Spinner spinner;

        public Transform bg;

        public bool go = true;

        public GameObject ad;

        void Awake()
        {
            
            // The counter drops once per scene load; below zero, with a best score above 1, the ad
            // shows and the counter resets to 3.
            Globals.showad--;
            if (Globals.showad < 0 && Globals.bestscore > 1)
            {
                Globals.showad = 3;
                ad.SetActive(true);
            }
        }

        void Start()
        {
            cam = GetComponent(typeof(Camera)) as Camera;
        
        }

        void Update()
        {
            if (go)
            {
                Vector2 targetpos = new Vector2((target2.position.x + target1.position.x) / 2, (target2.position.y + target1.position.y) / 2);
                float ratio = 0f;
                Vector2 res = new Vector2(Screen.width, Screen.height);
                ratio = res.x / res.y;
                // The width-to-height ratio is capped at 1.5, so wider screens do not shrink the
                // view further.
                ratio = ratio <= 1.5f ? ratio : 1.5f;
                if(spinner.alive)
                {
                transform.position = new Vector3(transform.position.x + (targetpos.x - transform.position.x)/20, transform.position.y, transform.position.z);
                transform.position = new Vector3(transform.position.x, transform.position.y + (targetpos.y - transform.position.y) / 20, transform.position.z);
                // Moves a twentieth of the way toward distance over twice the ratio; distance 12
                // at ratio 1.5 aims for 4, giving orthographic size 7.
                camsize += ((Vector2.Distance(target1.position, target2.position) / (ratio * 2)) - camsize) / 20;
                cam.orthographicSize = camsize + 3;
                }
                // Background scale follows camera size relative to 9.6.
                bg.localScale = new Vector2(cam.orthographicSize / 9.6f, cam.orthographicSize / 9.6f);
            }
        }
}
