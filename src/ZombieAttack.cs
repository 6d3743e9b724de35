/*
 * Repeats a strike animation while attacking. StartAttack strikes immediately, then Update strikes
 * again each time the accumulated time exceeds attackSpeed.
 */
using UnityEngine;

public class ZombieAttack : MonoBehaviour 
{
	public float attackDamage = 1;
	public float attackSpeed = 1;

	private Animator anim;
	private bool isAttacking;
	private float attackDelay;

	void Start () 
	{
		anim = this.GetComponent<Animator> ();
	}
	
	void Update () 
	{
		if(isAttacking)
		{
			// StartAttack does not reset attackDelay, so the first repeat can come sooner than
			// attackSpeed after the opening strike.
			if(attackDelay > attackSpeed)
			{
				Vector3 position = this.transform.position;
				position.y = 0.6f;
				this.transform.position = position;
				Strike();
				attackDelay = 0;
			}
			else
			{
				attackDelay += Time.deltaTime;
			}
		}
	}

	public void StartAttack()
	{
		Strike ();
		isAttacking = true;
	}

	public void StopAttack()
	{
		isAttacking = false;
	}

	public void StrikeLanded()
	{
		// Damage and the zombie's position are passed on to the scene controller.
		DockSceneControl.control.playerHit(this.attackDamage, this.transform.position);
	}

	private void Strike()
	{
		anim.SetTrigger ("strike");
	}
}
