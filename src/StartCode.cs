using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class StartCode : MonoBehaviour	
{
	public	GameObject	fader;	
	
	public IEnumerator Start ()
	{
		// The stored best is loaded first because it is sent in the query. Here submit=0 is sent;
		// Spinner sends submit=1.
		Globals.bestscore = PlayerPrefs.GetInt("bestscore");
		
		// get th ehighest score percentage from the server
		string url = "http://scores.example/spinnyarrow.asp?s="+Globals.bestscore+"&submit=0";
		WWW www = new WWW(url);
		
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
	
	// set the target framerate when the game starts
	public void Awake ()
	{
		// Per-frame speeds across these scripts assume 60 fps.
		Application.targetFrameRate = 60;
	}
		
	public void Update ()
	{	
	}
}
