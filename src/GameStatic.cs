/*
 * Static flags shared across scenes; the component's own object persists through scene loads.
 */
using UnityEngine;

public class GameStatic : MonoBehaviour {

	public static bool GPGSLogged = false;
	public static bool gameStarted = false;
	// Use this for initialization
	void Awake () 
	{
		DontDestroyOnLoad(this);
	}
}
