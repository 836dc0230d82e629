/*
 * Gives a star a parallax drift and wraps it around the camera view. Each LateUpdate moves the
 * star by the camera's movement times (1 - scale) × 0.5, so with scales below 0.5 it follows a
 * quarter to a half of the camera's motion, and smaller stars keep up more and read as farther
 * away. A star that leaves the view by more than 0.97 × orthographicSize + 1 on any side jumps to
 * the opposite edge and gets a new size.
 */
using UnityEngine;

[System.Serializable]
public class StarCode : MonoBehaviour	
{
	public	Camera		cam;
	
	private	Vector2		campos;
	private	Vector2		oldcampos;
	
	public void Start ()
	{
		Regen();
	}
	
	// slowly move all the stars towards the next frame, so they act like they're further away
	public void LateUpdate ()
	{
		campos = new Vector2(cam.transform.position.x, cam.transform.position.y);
		// For example, if the camera moves 1 unit and the star's scale is 0.2, the star moves 0.4.
		transform.position += (Vector3)((campos - oldcampos)*(1-transform.localScale.x)*0.5f);
		oldcampos = campos;
		
		if (transform.position.x-cam.transform.position.x < -0.97f*cam.orthographicSize-1)
		{
			Vector3 vec3 = transform.position;
			vec3.x = cam.transform.position.x+0.97f*cam.orthographicSize+1;
			transform.position = vec3;
			Regen();
		}
		
		if (transform.position.x-cam.transform.position.x > 0.97f*cam.orthographicSize+1)
		{
			Vector3 vec3 = transform.position;
			vec3.x = cam.transform.position.x-0.97f*cam.orthographicSize-1;
			transform.position = vec3;
			Regen();
		}
		
		if (transform.position.y-cam.transform.position.y < -0.97f*cam.orthographicSize-1)
		{
			Vector3 vec3 = transform.position;
			vec3.y = cam.transform.position.y+0.97f*cam.orthographicSize+1;
			transform.position = vec3;
			Regen();
		}
		
		if (transform.position.y-cam.transform.position.y > 0.97f*cam.orthographicSize+1)
		{
			Vector3 vec3 = transform.position;
			vec3.y = cam.transform.position.y-0.97f*cam.orthographicSize-1;
			transform.position = vec3;
			Regen();
		}
	}
	
	// this makes the stars regenerate with a new size between 0 and 0.5
	public void Regen ()
	{
		float a = Random.value/2;
		transform.localScale = new Vector2(a, a);
		
		oldcampos = campos;
	}
}
