/*
 * Turns the object about z by speed degrees each frame, so its turning rate follows the frame
 * rate.
 */
using UnityEngine;

[System.Serializable]
public class Spin : MonoBehaviour	
{	
	public	float	speed;
	
	public void Start ()
	{
	}
	
	public void Update ()
	{
		float a = transform.localEulerAngles.z+speed;
		
		Vector3 vec3 = transform.localEulerAngles;
		vec3.z = a;
		transform.localEulerAngles = vec3;
	}
}
