/*
 * Drives the gun's Animator and firing. A Cardboard trigger fires through the Shot script when the
 * cooldown has run out, shooting is allowed, the view is off the menu and the game is not paused;
 * otherwise it resumes a paused game. Fire-speed and reload bonuses shorten the cooldown and speed
 * up the matching Animator parameters.
 */
using UnityEngine;

public class animControler : MonoBehaviour 
{
	public GameObject gunFront;
	public GameObject headCenter;
	public GameObject oldClip;
	public GameObject newClip;
	public float gunSpeed;

	private Animator anim;
	private float counter = 0f;

	private Shot shotScript;

	private GameMenuLookedAtControl gMenuLook;

	// Use this for initialization
	void Start () 
	{
		Cardboard.SDK.OnTrigger += TriggerPulled;

		anim = this.GetComponent<Animator>();
		shotScript = gunFront.GetComponent<Shot>();
		setAmmunition(shotScript.getMaxAmmunition());

		gMenuLook = headCenter.GetComponent<GameMenuLookedAtControl>();

		// For example, gunSpeed 0.5 with a 0.2 bonus gives a 0.4 s cooldown and a fire animation
		// at 1.2 times speed; the parameter names must match the Animator's own, spelling
		// included.
		gunSpeed *= (1f - CurrentPlayer.control.playerData.getFireSpeedBonus());
		anim.SetFloat("fireSpeedModif", 1 + CurrentPlayer.control.playerData.getFireSpeedBonus());
		anim.SetFloat("relaodSpeedModif", 1 + CurrentPlayer.control.playerData.getReloadSpeedBonus());
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(counter > 0f)
		{
			counter -= Time.deltaTime;
		}
	}

	private void TriggerPulled()
	{
		if(counter <= 0f && shotScript.canShoot() && !gMenuLook.lookingAtMenu() && !DockSceneControl.control.isGamePaused())
		{
			anim.SetTrigger("fire");
			shotScript.shot();
			counter = gunSpeed;
		}
		else if(DockSceneControl.control.isGamePaused())
		{
			DockSceneControl.control.resumeGame();
		}
	}

	public void setAmmunition(int ammunition)
	{
		anim.SetInteger("ammunition", ammunition);
	}

	public void ReloadFinished()
	{
		shotScript.ReloadFinished();
	}

	public void ReleaseOldClip()
	{
		oldClip.GetComponent<OldClipBehavior>().ReleaseClip();
	}

	public void ShowNewClip()
	{
		newClip.GetComponent<Renderer>().enabled = true;
	}

	public void HideNewClip()
	{
		newClip.GetComponent<Renderer>().enabled = false;
	}

	public void NewClipIn()
	{
		newClip.GetComponent<CardboardAudioSource>().Play();
	}
}
