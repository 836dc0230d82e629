/*
 * Runs each round around a rotating spinner. Start finds the object named arrow and shows the
 * spinner and arrow art for the current skin. When the arrow comes within 1.2 units, Update hands
 * it to the spinner and clears alive, which plays a shrink-and-regrow sequence that ends in Reset
 * placing a new spinner farther out. If the arrow instead drifts more than one unit beyond its
 * starting distance, the game-over path shows alerts, saves the best score and submits it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class Spinner : MonoBehaviour	
{	
	public	float				speed;
	private	ArrowCode			arrowcode;
	private	GameObject			arrow;
	public	bool				alive				= true;
	private	float				i;
	private	float				j;
	
	public	float				maxdist				= float.MaxValue;
	public	GameOverCode		gameover;
	public	GameObject			score;
	
	public	SpriteRenderer		bg;
	public	SpriteRenderer		flower;
	public	SpriteRenderer		portal;
	public	SpriteRenderer		glow;
	
	public	AudioSource			sound;
	public	CameraCode			cam;
	private	bool				soundplayed;
	private	bool				start				= true;
	
	public	GameObject[]		spinners;
	public	GameObject[]		arrows;
	
	public	SpriteRenderer		pizza;
	public	Sprite[]			pizzas;
	
	public	GameObject			alert;
	public	SpriteRenderer		alerttext;
	
	public	GameObject			getappalert;
	
	public	Sprite				beetext;
	public	Sprite				arrowtext;
	public	Sprite				spacetext;
	
	private	int					webcountminusone;
	
	public void Start ()
	{
		webcountminusone = Globals.webcounter-1;
		
		arrow = GameObject.Find("arrow");
		arrowcode = arrow.GetComponent<ArrowCode>();
		
		// This starting distance is the reference for escape, which is judged against it plus one
		// unit.
		maxdist = Vector2.Distance(arrow.transform.position, transform.position);
		
		spinners[Globals.skin].SetActive(true);
		arrows[Globals.skin].SetActive(true);
		
		if (Globals.skin == 0) bg.color = new Color32(128, 128, 128, 255);
		if (Globals.skin == 1) bg.color = new Color32(51, 152, 65, 255);
		if (Globals.skin == 2) return;
		if (Globals.skin == 3) bg.color = new Color32(20, 20, 20, 255);
	}
	
	public void Update ()
	{
		float a = transform.eulerAngles.z+speed;
		
		Vector3 vec3 = transform.eulerAngles;
		vec3.z = a;
		transform.eulerAngles = vec3;
		
		// make the arrow die
		if (Vector2.Distance(transform.position, arrow.transform.position) < 1.2f)
		{
			// string the arrow off to twirl on the spinner
			arrowcode.flying = false;
			// The arrow is left to orbit this spinner at the spinner's speed, and clearing alive
			// starts the catch sequence below.
			arrowcode.targetlocation = transform.position;
			arrowcode.mode = modes.spin;
			arrowcode.spinspeed = speed;
			
			// kill the spinner
			alive = false;
		}
		
		// if the spinner gets too far away
		if (Vector2.Distance(transform.position, arrow.transform.position) > maxdist+1)
		{
			if (Globals.webcounter == 0)
			{
				webcountminusone--;	
				Globals.webcounter = webcountminusone;
				getappalert.SetActive(true);
			}
						
			// These checks compare the stored best with the new one before it is saved further
			// down, so an alert appears only on the game that first crosses 15, 10 or 5, and only
			// the highest threshold crossed is shown.
			if (PlayerPrefs.GetInt("bestscore") < 15 && Globals.bestscore >= 15)
			{
				alert.SetActive(true);
				alerttext.sprite = spacetext;
			}
			else if (PlayerPrefs.GetInt("bestscore") < 10 && Globals.bestscore >= 10)
			{
				alert.SetActive(true);
				alerttext.sprite = beetext;
			}
			else if (PlayerPrefs.GetInt("bestscore") < 5 && Globals.bestscore >= 5)
			{
				alert.SetActive(true);
				alerttext.sprite = arrowtext;
			}
		
			// hide the arrow
			arrow.SetActive(false);
			
			// fly in the game over screen showing the end score
			gameover.FlyIn();
			
			// hide the score
			score.SetActive(false);
			
			// play the sound effect
			sound.pitch = 0.8f;
			sound.Play();
			
			// prevent camera turning for a second
			cam.go = false;
			
			// you get a point for playing at least 1 game, then the game tries to submit it to the server, but only if it's greater than our current highest point
			Globals.bestscore = Mathf.Max(Globals.bestscore, 1);
			// Every finished game counts as at least 1 point, and the score is capped at 99 and
			// stored and submitted only when it differs from the stored value.
			if (PlayerPrefs.GetInt("bestscore") != Globals.bestscore)
			{
				// dont hsubmit highscores over 99
				Globals.bestscore = Globals.bestscore <= 99 ? Globals.bestscore : 99;
				
				// sace the highest score to this device
				PlayerPrefs.SetInt("bestscore", Globals.bestscore);
				
				// send the highest score to the server
				StartCoroutine(SubmitScore());
			}
		}
		
		// shrink the arrow when it dies
		if (!alive)
		{
			// In the catch sequence, i falls from 1 to 0 in 0.05 steps, about 20 frames, shrinking
			// the spinner while the arrow loses a quarter of its scale each frame. After that, j
			// steps once to swap the pizza sprite, then climbs to 1 to regrow the arrow, and Reset
			// follows.
			if (i > 0)
			{
				if (!soundplayed)
				{
					sound.pitch = 0.8f + arrowcode.level/20;
					sound.Play();
					soundplayed = true;
				}

				i-=0.05f;
				
				transform.localScale = new Vector2(BounceOut(i), BounceOut(i));	
				
				float x = arrow.transform.localScale.x + (-arrow.transform.localScale.x/4);
				Vector3 scalex = arrow.transform.localScale;
				scalex.x = x;
				arrow.transform.localScale = scalex;
				
				float y = arrow.transform.localScale.y + (-arrow.transform.localScale.y/4);
				Vector3 scaley = arrow.transform.localScale;
				scaley.y = y;
				arrow.transform.localScale = scaley;
			}
			
			else if (j < 0.05f)
			{
				j+=0.05f;
				
				if (Globals.skin == 2) pizza.sprite = pizzas[Random.Range(0, pizzas.Length)];
			}
			
			else if (j < 1)
			{
				j+=0.05f;
				
				arrow.transform.localScale = new Vector2(BounceOut(j), BounceOut(j));
			}
			
			else Reset();
		}
			
		// ready for game start
		else
		{
			// In the entry animation the new spinner grows as i climbs back to 1, and on the first
			// round only the arrow grows with it before start turns false.
			if (i < 1)
			{
				i+=0.05f;
				transform.localScale = new Vector2(BounceOut(i), BounceOut(i));	
				if (start) arrow.transform.localScale = new Vector2(BounceOut(i), BounceOut(i));	
			}				
			else start = false;
		}
	}
	
	/// <summary>
	/// Sends the best score in a web request and, on success, reads the reply as an
	/// invariant-culture fraction, turning it into a rounded-up percentage so that 0.423 becomes
	/// 43. An error is only logged.
	/// </summary>
	public IEnumerator SubmitScore()
	{
		WWW www = new WWW("http://scores.example/spinnyarrow.asp?s="+Globals.bestscore+"&submit=1");
		yield return www;
		if (www.error == null)
		{
			float perc = float.Parse(www.text, System.Globalization.CultureInfo.InvariantCulture);
			Globals.bestpercentage = Mathf.CeilToInt(perc*100);
		}
		else
		{
			Debug.Log("WWW Error: "+ www.error);
		}
	}
	
	public void Reset ()
	{
		// The new speed has a magnitude from 2 up to 2 + level/5, in either direction.
		speed = RandomRangeAndSign(2, 2+arrowcode.level/5);
		alive = true;
		
		j = 0;
		soundplayed = false;
		arrowcode.level += 1;
		
		arrowcode.UpdateScore();
						
		float angle = Random.value * Mathf.PI*2;
		// Places the spinner at radius level/2 from the arrow in a random direction, so rounds
		// move outward, and maxdist is then reset to that radius.
		transform.position = arrow.transform.position + new Vector3(arrowcode.level/2 * Mathf.Cos(angle), arrowcode.level/2 * Mathf.Sin(angle), 0);
		
		maxdist = Vector2.Distance(arrow.transform.position, transform.position);
		
		if (Globals.skin == 0)
		{
			bg.color = new Color32((byte)Random.Range(50, 200), (byte)Random.Range(50, 200), (byte)Random.Range(50, 200), 255);
		}
		if (Globals.skin == 1)
		{
			flower.color = ColorChange.HSVToRGB(Random.value, 0.9f, 1);
		}
		// Skin 2 gets no recolouring here, because its pizza sprite is swapped during the catch
		// sequence.
		if (Globals.skin == 2) return;
		if (Globals.skin == 3)
		{
			float c = Random.value;
			
			Vector3 vec3 = spinners[3].transform.localScale;
			if (speed > 0) vec3.x = 0.5f;
			else		   vec3.x = -0.5f;
			spinners[3].transform.localScale = vec3;
			
			portal.color = ColorChange.HSVToRGB(c, 0.9f, 0.85f);
			glow.color = ColorChange.HSVToRGB(c, 0.9f, 0.6f);
		}
	}
	
	public float RandomRangeAndSign (float min, float max)
	{
		// Returns a value between min and max with a random sign, so (2, 4) gives 2 to 4 or -4 to
		// -2 with equal chance.
		if (Random.value >= 0.5f) return Random.Range(min, max);
		else					 return Random.Range(-max, -min);
	}
	
    public float BounceOut (float x)
    {
        float bouncer = Mathf.PI/2;
        // This is the menu's Bounce curve, giving 0 at x=0 and 1 at x=1 and overshooting to about
        // 1.09 at x=0.5.
        return (Mathf.Pow(bouncer*x-bouncer, 3) + Mathf.Pow(bouncer*x-bouncer, 2))/(Mathf.Pow(bouncer, 3) - Mathf.Pow(bouncer, 2)) + 1;
    }
}
