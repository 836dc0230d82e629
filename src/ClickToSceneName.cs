/*
 * On click, loads the scene named in sceneName at once.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickToSceneName : MonoBehaviour
{
	public string sceneName;

	void Start()
	{
	}

	void Update()
	{
	}

	void OnMouseDown()
	{
		Application.LoadLevel(sceneName);
	}
}
