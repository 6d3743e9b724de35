/*
 * Plays a hit or death clip through one CardboardAudioSource, setting the source's clip before
 * each play.
 */
using UnityEngine;



public class PlayerVoiceControl : MonoBehaviour {



    public AudioClip hit;

    public AudioClip death;



    private CardboardAudioSource audioSrc;



	// Use this for initialization

	void Start ()

    {

        // Both play methods use this reference, so they need Start to have run first.
        audioSrc = GetComponent<CardboardAudioSource>();

	}



    public void playHit()

    {

        if (audioSrc.clip != hit)

        {

            audioSrc.clip = hit;

        }

        audioSrc.Play();

    }



    public void playDies()

    {

        if (audioSrc.clip != death)

        {

            audioSrc.clip = death;

        }

        audioSrc.Play();

    }

}
