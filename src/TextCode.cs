/*
 * Animates a numeric DynamicText when its value changes. ChangeValue stores the new text and sets
 * state to -1, which fades the old text out while sliding it left. The text is then swapped,
 * shifted right by one unit and faded back in, still sliding left, until state returns to 0. Start
 * picks the font, spacing and colour for each skin.
 */
using UnityEngine;

[System.Serializable]
public class TextCode : MonoBehaviour	
{
	public	DynamicText	text;
	
	public	int		state;
	public	int		textvisibility		= 50;
	public	string	tarval;
	
	public	Font	beeFont;
	public	Font	spaceFont;
	public	Font	pizzaFont;
	
	public	Vector3	textColor;
	
	private	int		multiplier			= 1;
		
	public void Start ()
	{		
		text = GetComponent<DynamicText>();
		
		if (Globals.skin == 0) return;
		if (Globals.skin == 1)
		{
			text.letterSpacing = -0.08f;
			text.font = beeFont;
		}
		if (Globals.skin == 2) 
		{
			text.font = pizzaFont;
			text.color = new Color32(0, 0, 0, 100);
			// Pizza text fades between alpha 0 and 100 instead of 0 and 50, in steps of 20.
			multiplier = 2;
		}
		if (Globals.skin == 3) 
		{
			text.letterSpacing = -0.09f;
			textColor = new Vector3(255, 255, 255);
			text.font = spaceFont;
			text.color = new Color32(255, 255, 255, 50);
		}
	}
	
	public void Update ()
	{
		if (state == -1)
		{
			Vector3 pos = transform.position;
			pos.x = transform.position.x - 0.1f;
			transform.position = pos;
			textvisibility -= 10*multiplier;
			
			// textColor stays (0,0,0) unless skin 3 sets it to white, so the fading text is black
			// for the other skins.
			text.color = new Color32((byte)textColor.x, (byte)textColor.y, (byte)textColor.z, (byte)textvisibility);
					
			if (textvisibility <= 0)
			{
				text.SetText(tarval);
				textvisibility = 0;
				
				// Each fade lasts five frames at 0.1 per frame, so the -0.5 out, the +1 here and
				// the -0.5 in leave the text where it started.
				Vector3 vec3 = transform.position;
				vec3.x = transform.position.x+1;
				transform.position = vec3;
				
				state = 1;
			}
		}
		
		
		if (state == 1)
		{
			Vector3 pos = transform.position;
			pos.x = transform.position.x - 0.1f;
			transform.position = pos;
			textvisibility += 10*multiplier;
			
			text.color = new Color32((byte)textColor.x, (byte)textColor.y, (byte)textColor.z, (byte)textvisibility);
				
			if (textvisibility >= 50*multiplier)
			{
				textvisibility = 50*multiplier;
				
				state = 0;
			}
		}
	}
	
	public void ChangeValue (int x)
	{
		state = -1;
		tarval = ""+x;
		
		// Also raises Globals.bestscore whenever the shown value beats it.
		if (x > Globals.bestscore) Globals.bestscore = x;
	}
}
