/*
 * Toggles the music on click by flipping Globals.music, swapping the button sprite and playing or
 * pausing the AudioSource on the object named MusicGameObject, which has to exist when Start runs.
 */
using UnityEngine;

[System.Serializable]
public class MuteCode : MonoBehaviour	
{	
	private	AudioSource		musicobject;
	
	public	Sprite			playingsprite;
	public	Sprite			mutedsprite;
	
	private	SpriteRenderer	sr;
	
	public void Start ()
	{		
		Destroy(gameObject);
		sr = GetComponent<SpriteRenderer>();
		musicobject = GameObject.Find("MusicGameObject").GetComponent<AudioSource>();
		if (!Globals.music) sr.sprite = mutedsprite;
	}
	
	// allow the user to toggle the music
	public void OnMouseDown ()
	{
		Globals.music = Globals.music ? false : true;
		
		if (Globals.music)
		{
			sr.sprite = playingsprite;
			musicobject.Play();
		}
		else
		{
			sr.sprite = mutedsprite;
			musicobject.Pause();
		}
	}
}
