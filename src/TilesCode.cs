/*
 * Keeps a tile following the camera on a 4.2-unit grid. Once the camera is more than 2.1 units
 * past the tile on either axis, the tile jumps 4.2 units that way, so the repeated layer never
 * runs out.
 */
using UnityEngine;

[System.Serializable]
public class TilesCode : MonoBehaviour	
{	
	public	Camera	cam;
	
	public void Start ()
	{
		
	}
	
	public void Update ()
	{
		if (cam.transform.position.y > transform.position.y+2.1f)
		{
			Vector3 vec3 = transform.position;
			vec3.y = transform.position.y+4.2f;
			transform.position = vec3;
		}
		
		if (cam.transform.position.y < transform.position.y-2.1f)
		{
			Vector3 vec3 = transform.position;
			vec3.y = transform.position.y-4.2f;
			transform.position = vec3;
		}
		
		if (cam.transform.position.x > transform.position.x+2.1f)
		{
			Vector3 vec3 = transform.position;
			vec3.x = transform.position.x+4.2f;
			transform.position = vec3;
		}

		if (cam.transform.position.x < transform.position.x-2.1f)
		{
			Vector3 vec3 = transform.position;
			vec3.x = transform.position.x-4.2f;
			transform.position = vec3;
		}
	}
}
