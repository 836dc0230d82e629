/*
 * Keeps whatToShow active only while Globals.skin equals this component's skin, checked in Start
 * and then every frame.
 */
using UnityEngine;

[System.Serializable]
public class ShowIfSkin : MonoBehaviour	
{	
	public	int			skin;
	public	GameObject	whatToShow;
	
	public void Start ()
	{
		if (Globals.skin == skin) whatToShow.SetActive(true); else whatToShow.SetActive(false);
	}
	
	public void Update ()
	{
		if (Globals.skin == skin) whatToShow.SetActive(true); else whatToShow.SetActive(false);
	}
}
