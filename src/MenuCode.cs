/*
 * Slides the main menu and the skins menu vertically in turn, driven by the public go field that
 * other code sets. A value of 1 drops the main menu and then raises the skins menu, 3 does the
 * reverse, and both end at 0. The shared progress i falls to 0 for the outgoing menu and climbs
 * back to 1 for the incoming one.
 */
using UnityEngine;

[System.Serializable]
public class MenuCode : MonoBehaviour	
{
	public	GameObject	mainmenu;
	public	GameObject	skinsmenu;
	
	public	int		go;
	public	float	i = 1;
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
		if (go == 1)
		{
			if (i > 0)
			{					
				i -= 0.025f;
				
				// Bounce maps i=1 to y=0 and i=0 to y=-14, and at 0.025 per frame each leg takes
				// about 40 frames.
				float y = -14+14*Bounce(i);
				Vector3 vec3 = mainmenu.transform.localPosition;
				vec3.y = y;
				mainmenu.transform.localPosition = vec3;
			}
			else
			{
				go = 2;
			}
		}
		
		if (go == 2)		
		{
			if (i < 1)
			{					
				i += 0.025f;
				
				float y = -14+14*Bounce(i);
				Vector3 vec3 = skinsmenu.transform.localPosition;
				vec3.y = y;
				skinsmenu.transform.localPosition = vec3;
			}
			else
			{
				go = 0;
			}
		}
		
		if (go == 3)
		{
			if (i > 0)
			{					
				i -= 0.025f;
				
				float y = -14+14*Bounce(i);
				Vector3 vec3 = skinsmenu.transform.localPosition;
				vec3.y = y;
				skinsmenu.transform.localPosition = vec3;
			}
			else
			{
				go = 4;
			}
		}
		
		if (go == 4)		
		{
			if (i < 1)
			{					
				i += 0.025f;
				
				float y = -14+14*Bounce(i);
				Vector3 vec3 = mainmenu.transform.localPosition;
				vec3.y = y;
				mainmenu.transform.localPosition = vec3;
			}
			else
			{
				go = 0;
			}
		}
	}
	
    public float Bounce (float x)
    {
        float bouncer = Mathf.PI/2;
        // Returns 0 at x=0 and 1 at x=1, but overshoots in between, reaching about 1.09 at x=0.5,
        // which gives the bounce.
        return (Mathf.Pow(bouncer*x-bouncer, 3) + Mathf.Pow(bouncer*x-bouncer, 2))/(Mathf.Pow(bouncer, 3) - Mathf.Pow(bouncer, 2)) + 1;
    }
}
