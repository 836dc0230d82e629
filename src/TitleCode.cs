/*
 * Cross-fades and slides title objects that follow Globals.skin: when the skin changes, the shown
 * title fades and slides left, is swapped for the new one, which then fades and slides in from the
 * right. Alongside are a component that deletes its own object at start, a sine rotation wobble
 * and four enums.
 */
using System;
using UnityEngine;
[Serializable]
public class TitleCode : MonoBehaviour
{

	public GameObject[] titles;

	public float i = 1;

	public int currenttitle;

	public void Start()
	{
		titles[Globals.skin].SetActive(true);
		currenttitle = Globals.skin;
	}

	public void Update()
	{
		if (currenttitle != Globals.skin)
		{
			// Alpha falls by 0.2 per frame, so from 1 the fade-out takes about five frames before
			// the swap branch runs.
			if (i > 0)
			{
				i -= 0.2f;

				var texts = titles[currenttitle].GetComponentsInChildren(typeof(DynamicText));
				for (int t = 0; t < texts.Length; t++)
				{
					((DynamicText)texts[t]).color.a = i;
				}
			}
			else
			{
				i = 0;

				titles[currenttitle].SetActive(false);
				currenttitle = Globals.skin;
				titles[currenttitle].SetActive(true);
			}



			var pos = titles[currenttitle].transform.position;
			// Offset tracks alpha: i=1 puts x at 0, i=0 at -1.
			pos.x = i - 1;
			titles[currenttitle].transform.position = pos;
		}
		else
		{
			if (i < 1)
			{
				i += 0.2f;

				var texts = titles[currenttitle].GetComponentsInChildren(typeof(DynamicText));
				for (int t = 0; t < texts.Length; t++)
				{
					((DynamicText)texts[t]).color.a = i;
				}
			}
			else i = 1;

			var pos = titles[currenttitle].transform.position;
			// Incoming title starts at x=1 when i=0 and reaches 0 at i=1.
			pos.x = 1 - i;
			titles[currenttitle].transform.position = pos;
		}

	}

}
[Serializable]
public class WebButtonsCode : MonoBehaviour
{

	public GameObject mobilemenu;

	public void Start()
	{
		Destroy(gameObject);
	}

	public void Update()
	{
	}

}
[Serializable]
public class Wiggle : MonoBehaviour
{

	public float amount = 5;

	public float speed = 0.1f;

	public bool randomStart = true;

	private float i;

	public void Start()
	{
		if (randomStart) i = UnityEngine.Random.Range(0f, 6.28f);
		else i = 0;
	}

	public void Update()
	{
		// Phase advances per frame, not per second.
		i += speed;


		var angles = transform.localEulerAngles;
		// Swings between -amount and +amount degrees.
		angles.z = amount * Mathf.Sin(i);
		transform.localEulerAngles = angles;
	}

}
[Serializable]
public enum directions
{
	xAndY,
	xOnly,
	yOnly,
}
[Serializable]
public enum modes
{
	spin,
	slide,
}
[Serializable]
public enum movetype
{
	bounceOut,
	easeOut,
	easeIn,
}
[Serializable]
public enum sides
{
	left,
	right,
}
