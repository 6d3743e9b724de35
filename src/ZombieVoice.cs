/*
 * Loops the movement sound. The first time the source is idle, it also starts the zombie walking.
 * After a hit clip ends, Update resumes the loop.
 */
using UnityEngine;

public class ZombieVoice : MonoBehaviour 
{
	public AudioClip zombieMoves;
	public AudioClip zombieHit;
	public AudioClip zombieDies;
	
	private CardboardAudioSource audioSource;
	private bool hasStarted=false;
	private bool hasDied=false;
	private ZombieMove moveScript;
	
	void Start () 
	{
		audioSource = this.GetComponent<CardboardAudioSource> ();
		moveScript = this.GetComponent<ZombieMove> ();
	}
	
	void Update () 
	{
		if (!this.hasDied) 
		{
			if (!hasStarted && !audioSource.isPlaying) 
			{
				this.playMoveAudio ();
				this.moveScript.MoveStart ();
				hasStarted = true;
			} 
			else if (hasStarted && !audioSource.isPlaying) 
			{
				this.playMoveAudio ();
			}
		}
	}
	
	public void playMoveAudio()
	{
		audioSource.clip = this.zombieMoves;
		this.audioSource.loop = true;
		this.audioSource.Play ();
	}
	
	public void playHitAudio()
	{
		this.audioSource.Stop ();
		audioSource.clip = this.zombieHit;
		this.audioSource.loop = false;
		this.audioSource.Play ();
	}
	
	public void playDeathAudio()
	{
		this.audioSource.Stop ();
		audioSource.clip = this.zombieDies;
		this.audioSource.loop = false;
		// hasDied is set before Play, so Update never replaces the death clip with the movement
		// loop.
		hasDied = true;
		this.audioSource.Play ();
	}
}
