using UnityEngine;

[System.Serializable]
public class MenuArrowCode : MonoBehaviour	
{
	/// <summary>
	/// Per-frame step while flying. It grows by 0.05 every frame and goes back to 0.1 when the fly
	/// cycle ends.
	/// </summary>
	public	float 	flyspeed = 0.1f;
	public	bool	flying;
	/// <summary>
	/// Frames counted down while the arrow is off screen before it returns. At 60 fps, 50 frames is
	/// under a second.
	/// </summary>
	public	int		i = 50;
	/// <summary>
	/// Turn countdown. Above 0 the arrow is turning toward a target, 0 launches it on this frame,
	/// and below 0 it spins idly.
	/// </summary>
	public	int		j = -1;
	public	float	distance;
	private	string	targetscene;
	private	int		amount = 10;
	public	GameObject[]			arrows;
	public	int						currentArrow;
	
	public void Start ()
	{
		currentArrow = Globals.skin;
		ShowCorrectImage();		
	}		
	
	public void Update ()
	{
		if (currentArrow != Globals.skin)
		{
			currentArrow = Globals.skin;
			ShowCorrectImage();		
		}

		
		// see if the arrow is flying
		if (flying)
		{
			// get the current angle in radians
			float angle = transform.localEulerAngles.z/180 * Mathf.PI;
			
			// fly the arrow out in that direction from its current position
			Vector3 posx = transform.localPosition;
			// x and y are written in two steps, but both use the same angle, so the result is one
			// diagonal move.
			posx.x = transform.localPosition.x + flyspeed * Mathf.Cos(angle);
			transform.localPosition = posx;
			Vector3 posy = transform.localPosition;
			posy.y = transform.localPosition.y + flyspeed * Mathf.Sin(angle);
			transform.localPosition = posy;
			
			// accelerate the arow
			flyspeed += 0.05f;
			
			// go to next level when arrow is offscreen
			if (transform.localPosition.x > 7.5f || transform.localPosition.y > 7.5f || transform.localPosition.y < -9.5f)
			{
				// ONLY load scene if there is a target (so we can use this code for the skin menu as well)
				if (targetscene.Length > 0) Application.LoadLevel(targetscene);
			
				// reset the arrow's fly variables
				i--;
				if (i <= 0)
				{
					i = 50;
					flying = false;
					// Back to the menu rest position with the start speed, ready for another shot.
					transform.localPosition = new Vector2(-2.5f, -2.52f);
					flyspeed = 0.1f;
				}
			}
		}
		
		
		// tell the arrow to change angle if it's not flying
		else
		{
			// Idle spin of 2 degrees per frame, only when no turn is pending.
			if (j < 0)
			{
				float tomove = transform.localEulerAngles.z + 2;
				Vector3 vec3 = transform.localEulerAngles;
				vec3.z = tomove;
				transform.localEulerAngles = vec3;
			}
		}
		
		
		// if the arrow is changing angle
		if (j > 0)
		{
			// change the angle
			float tomove = transform.localEulerAngles.z + distance/amount;

			// Each frame adds distance/amount, so after amount frames the arrow is on the target
			// angle. For example, 90 degrees over 10 frames is 9 degrees per frame.
			Vector3 vec3 = transform.localEulerAngles;
			vec3.z = tomove;
			transform.localEulerAngles = vec3;
			
			// decrement the angle change
			j--;
		}
		else if (j == 0)
		{
			// Turn finished, so launch and set the countdown below 0 so the turn block stays off.
			flying = true;
			j = -1;
		}
	}
	
	public void ShowCorrectImage()
	{
		foreach (GameObject arrow in arrows)
		{
			arrow.SetActive(false);
		}
		// Globals.skin must be a valid index into arrows.
		arrows[Globals.skin].SetActive(true);
	}
	
	// when called with a target angle and scene, the arrow will point towards it
	public void ShootAtAngleToScene (int angle, string scenename)
	{
		// make sure the scene gets loaded
		targetscene = scenename;
	
		// work out the distance between the target angle and current angle
		if (angle >= transform.localEulerAngles.z) distance = angle-transform.localEulerAngles.z;
		else distance = angle+360-transform.localEulerAngles.z;	
		
		// time to turn becomes relative to the distance being turned
		if (distance <= 180) amount = 10; else amount = 20;
		
		// start j off turning it
		j = amount;
	}
}
