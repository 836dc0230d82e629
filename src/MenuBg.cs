/*
 * Eases the menu background colour toward a target colour and fades the lawn and tile layers in or
 * out to match Globals.skin, with the star layer switched on only for skin 3. Start sets every
 * value straight to the current skin, so nothing fades on the first frame. Update then moves each
 * value one eighth of the way to its target per frame.
 */
using UnityEngine;

[System.Serializable]
public class MenuBg : MonoBehaviour	
{
	private	SpriteRenderer	bg;
	
	private	Vector3		color;
	public	Vector3		tarcolor;
	
	private	float	tarlawnalpha;
	private	float	currentla;
	
	private	float	tartilealpha;
	private	float	currentta;
			
	public	GameObject	lawn;
	public	GameObject	stars;
	public	GameObject	tiles;
	
	public void Start ()
	{
		bg = GetComponent<SpriteRenderer>();
		// Colours are kept as 0–255 floats in a Vector3 and rounded to bytes only when applied.
		if (Globals.skin == 0) color = new Vector3(184, 80, 80);
		if (Globals.skin == 1) { color = new Vector3(62, 163, 79);		currentla = 1; }
		if (Globals.skin == 2) { color = new Vector3(228, 228, 228);	currentta = 1; }
		if (Globals.skin == 3) { color = new Vector3(20, 20, 20);		stars.SetActive(true); }
		tarcolor = color;
	}
	
	public void Update ()
	{
		// do the color transition, apply to bg
		color = color+(tarcolor-color)/8;
		bg.color = new Color32((byte)Mathf.Round(color.x), (byte)Mathf.Round(color.y), (byte)Mathf.Round(color.z), 255);
		
		// set the target visiblities of each stage/skin
		if (Globals.skin == 1) tarlawnalpha = 1; else tarlawnalpha = 0;
		if (Globals.skin == 2) tartilealpha = 1; else tartilealpha = 0;
		if (Globals.skin == 3) stars.SetActive(true);  else  stars.SetActive(false);
		
		// This uses the same one-eighth easing as the colour, so an alpha of 1 heading for 0 reads
		// 0.875, then about 0.766, and so on.
		currentla += (tarlawnalpha - currentla)/8;
		currentta += (tartilealpha - currentta)/8;

		foreach (SpriteRenderer lawnsprite in lawn.GetComponentsInChildren<SpriteRenderer>())
		{
			Color lawncolor = lawnsprite.color;
			lawncolor.a = currentla;
			lawnsprite.color = lawncolor;
		}
		foreach (SpriteRenderer tilesprite in tiles.GetComponentsInChildren<SpriteRenderer>())
		{
			Color tilecolor = tilesprite.color;
			tilecolor.a = currentta;
			tilesprite.color = tilecolor;
		}
	}
}
