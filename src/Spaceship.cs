/*
 * Shows the thrust sprite while the linked arrow is flying and the plain sprite otherwise, checked
 * every frame.
 */
using UnityEngine;

[System.Serializable]
public class Spaceship : MonoBehaviour	
{		
	public	ArrowCode		arrow;
	
	private	SpriteRenderer	sr;
	public	Sprite			thrust;
	public	Sprite			nothrust;
	
	public void Start ()
	{		
		sr = GetComponent<SpriteRenderer>();
	}
	
	public void Update ()
	{
		if (arrow.flying)
		{
			sr.sprite = thrust;
		}
		else
		{
			sr.sprite = nothrust;
		}
	}
}
