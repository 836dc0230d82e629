/*
 * On click, shoots the menu arrow at 20 degrees toward the Game scene.
 */
using System;
using UnityEngine;

[Serializable]
public class ClickToScene : MonoBehaviour
{
    public MenuArrowCode arrow;

	void Start ()
	{
	}

	void Update ()
	{
	}

	void OnMouseDown ()
	{
        arrow.ShootAtAngleToScene(20, "Game");
	}
}
