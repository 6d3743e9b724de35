/*
 * Applies shot damage to a zombie according to which collider was hit. While it lives, it tints
 * the health bar by the remaining fraction and switches the zombie to running below a threshold.
 * On death it stops attacking and moving, plays the death sound, reports the kill and destroys the
 * object after deathTimeDuration seconds. The head is the first sphere collider found, and body
 * and leg capsules are told apart by height.
 */
using UnityEngine;

public class ZombieHit : MonoBehaviour 
{
	public GameObject healthBar;
	public float maxHitPoints = 3;
	public float headShotModif = 3;
	public float bodyShotModif = 1;
	public float legShotModif = 0.5f;
	public Color fullHealthColor;
	public Color threeQuarterHealthColor;
	public Color halfHealthColor;
	public Color quarterHealthColor;
	public Color noHealthColor;
	public float deathTimeDuration = 4;
	public float runHitpointsPerc = 0.5f;
	public string zombieName = string.Empty;
	public GameObject headshotObject;
	public float bodyColiderHeight = 0.8f;
	public int killScore=1;

	private float hitPoints;
	private SphereCollider headCollider;
	private CapsuleCollider bodyCollider;
	private CapsuleCollider legCollider;
	private Animator anim;
	private Material healthBarMat;
	private float deathTime = 0;
	private ZombieMove moveScript;


	void Start () 
	{
		this.headCollider = this.GetComponentInChildren<SphereCollider> ();
		CapsuleCollider [] colliders = this.GetComponentsInChildren<CapsuleCollider> ();
		foreach(CapsuleCollider capsule in colliders)
		{
			// The body is the capsule whose height equals bodyColiderHeight exactly. Any other
			// capsule becomes the leg collider, and if there are several, the last one found wins.
			if(capsule.height == bodyColiderHeight)
			{
				this.bodyCollider = capsule;
			}
			else
			{
				this.legCollider = capsule;
			}
		}
		anim = this.GetComponent<Animator> ();
		healthBarMat = this.healthBar.GetComponent<Renderer> ().material;
		moveScript = this.GetComponent<ZombieMove> ();
		hitPoints = maxHitPoints;
		setHealthMatColor (fullHealthColor);
	}
	
	void Update () 
	{
		if (this.hitPoints <= 0) 
		{
			if(this.deathTime < this.deathTimeDuration)
			{
				this.deathTime += Time.deltaTime;
			}
			else
			{
				Destroy(this.gameObject);
			}
		}
	}

	public bool hit(Collider collider, float damage)
	{
		if (collider == this.headCollider) 
		{
			// The headshot label spawns at the health bar and is turned to face the zombie's
			// current rotation target at the label's own height. It is then swung 180 degrees
			// around the zombie's up axis.
			GameObject shotObject = (GameObject)Instantiate (this.headshotObject, this.healthBar.transform.position, Quaternion.identity);
			Vector3 move = this.moveScript.getDestination ();
			move.y = shotObject.transform.position.y;
			shotObject.transform.LookAt (move);
			shotObject.transform.RotateAround (this.transform.position, this.transform.up, 180);

			this.hitPoints -= damage * this.headShotModif;
			this.anim.SetBool ("headshot", true);
		} 
		else 
		{
			anim.SetBool ("headshot", false);
			// Body and leg hits do damage only when HARDMODE is 0. At other difficulties only
			// headshots lower hit points, though every hit still sets the animator's headshot
			// flag.
			if(PlayerPrefs.GetInt(PrefCodes.HARDMODE) == 0)
			{
				if (collider == this.bodyCollider) 
				{
					this.hitPoints -= damage * this.bodyShotModif;
				}
				else if (collider == this.legCollider) 
				{
					this.hitPoints -= damage * this.legShotModif;
				}
			}
		}

		if (hitPoints <= 0) 
		{
			this.GetComponent<ZombieAttack>().StopAttack();
			anim.SetTrigger ("dead");
			this.healthBar.SetActive (false);
			this.GetComponent<ZombieVoice>().playDeathAudio();
			this.moveScript.StopMoveRotation();
			DockSceneControl.control.zombieDied(gameObject, zombieName, killScore, collider == this.headCollider);
		} 
		else 
		{
			this.anim.SetTrigger("hit");
			this.GetComponent<ZombieVoice>().playHitAudio();
			// With maxHitPoints 3 and a body hit of damage 1, hit points fall to 2. That is not
			// below 0.75 or 1.5 but is below 2.25, so the three-quarter color is shown. With
			// runHitpointsPerc 0.5, running starts at 1.5 or less.
			if (hitPoints < this.maxHitPoints/4) 
			{
				setHealthMatColor (this.quarterHealthColor);
			} 
			else if (hitPoints < this.maxHitPoints/2) 
			{
				setHealthMatColor (this.halfHealthColor);
			} 
			else if (hitPoints < (this.maxHitPoints/4)*3) 
			{
				setHealthMatColor (this.threeQuarterHealthColor);
			}
			if(hitPoints <= this.maxHitPoints*this.runHitpointsPerc)
			{
				this.moveScript.ChangeRun();
			}
		}
		// Reports whether the head was hit, whether or not the shot killed.
		return (collider == this.headCollider);
	}
	
	private void setHealthMatColor(Color color)
	{
		healthBarMat.SetColor ("_Color", color);
	}

	public bool isDead()
	{
		return (this.hitPoints <= 0);
	}
}
