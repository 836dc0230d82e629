/*
 * Keeps its game object alive across scene loads, so the music carries on.
 */
using UnityEngine;

[System.Serializable]
public class MusicCode : MonoBehaviour	
{	
	public void Start () { DontDestroyOnLoad(gameObject); }
	public void Update () { }
}
