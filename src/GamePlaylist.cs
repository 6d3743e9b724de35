/*
 * Plays the playlist clips one after another in a loop on the attached AudioSource, unless the
 * music preference is 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GamePlaylist : MonoBehaviour
{
	
	public List<AudioClip> playlist;
	
	private int numPlaying;
	AudioSource audioSrc;
	bool musicOn = true;
	// Use this for initialization
	void Start ()
	{
		
		audioSrc = GetComponent<AudioSource>();
		
		
		
		// Starting at Count makes the first Update wrap to index 0, so playback begins with the
		// first clip.
		numPlaying = playlist.Count;
		// A missing key also reads as 0, which turns music off.
		if(PlayerPrefs.GetInt(PrefCodes.MUSIC)==0)
		{
			audioSrc.enabled = musicOn= false;
		}
	
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if(!audioSrc.isPlaying&&musicOn)
		{
			if (numPlaying + 1 < playlist.Count) {
				numPlaying = numPlaying + 1;	
			} else {
				numPlaying = 0;
			}
			
			audioSrc.clip = playlist [numPlaying];
			audioSrc.Play ();
		}
	
		
	}
	

}
