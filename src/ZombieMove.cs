/*
 * Walks a zombie along its spawn's route one point at a time, then to a spot playerDistance short
 * of the player, where it goes idle and starts attacking. AddStartingPos must run before Start,
 * which takes the first route point from it. Walking begins only after MoveStart, and Update
 * pauses walking while the animator is in a state tagged hit. Each frame the rotation eases toward
 * rotateDestination. While running, that look target is shifted along x in proportion to the
 * remaining distance.
 */
using UnityEngine;

public class ZombieMove : MonoBehaviour 
{
	public float playerDistance = 5;
	public float zombieSpeed = 5;
	public float zombieRunModifier = 1.5f;
	public float runRotationModifier = 12;
	public float yPosition = 0.6f;
	public float headshotWait = 2f;

	private Vector3 walkDestination;
	private Vector3 rotateDestination;
	private Vector3 playerPosition;
	private Animator anim;
	private bool isMoving = false;
	private bool wasMoving = false;
	private bool isFacingToTarget = false;
	private bool isMovingTowardsPlayer = false;
	private float initDistance; 
	private StartingPosition startingPos;
	private int runHash = Animator.StringToHash("run");
	private int walkHash = Animator.StringToHash("walk");
	
	void Start () 
	{
		// The player position is read once and flattened to the zombie's height. Later player
		// movement is not followed.
		this.playerPosition = GameObject.Find("Player").transform.position;
		this.playerPosition.y = transform.position.y;
		anim = GetComponentInChildren<Animator> ();
		this.setNextDestination ();
	}
	
	void Update () 
	{
		if (startingPos != null) 
		{
			if(isMoving)
			{
				if(!anim.GetCurrentAnimatorStateInfo(0).IsTag("hit"))
				{
					// Within 0.2 units the destination counts as reached.
					if (Vector3.Distance (this.walkDestination, this.transform.position) > 0.2f) 
					{
						float step=0;
						if(this.anim.GetBool(this.runHash))
						{
							step = this.zombieSpeed * zombieRunModifier * Time.deltaTime;
						}
						else
						{
							step = this.zombieSpeed * Time.deltaTime;
						}
						this.transform.position = Vector3.MoveTowards (this.transform.position, this.walkDestination, step);
					} 
					else 
					{
						// The final leg ends the walk in an attack. Any other point just advances
						// to the next one.
						if (this.isMovingTowardsPlayer) 
						{
							this.ChangeIdle();
							GetComponent<ZombieAttack>().StartAttack();
						} 
						else 
						{
							this.setNextDestination ();
						}
					}
				}
			} 
			if (this.isFacingToTarget) 
			{
				Vector3 newDirection = rotateDestination;
				if(this.anim.GetBool(this.runHash))
				{
					// With runRotationModifier 12 and initDistance 20, the x offset is 12*0.2*1 =
					// 2.4 at the start of the leg, shrinking linearly to 0 at the target.
					newDirection.x += this.runRotationModifier * (this.initDistance / 100)*(Vector3.Distance(rotateDestination, this.transform.position) / this.initDistance);
				}
				Quaternion targetRotation = Quaternion.LookRotation (newDirection - this.transform.position, Vector3.up);
				// A factor of deltaTime*6 turns about a tenth of the remaining angle per frame at
				// 60 fps, so the turn slows as it closes.
				this.transform.rotation = Quaternion.Slerp (this.transform.rotation, targetRotation, Time.deltaTime * 6);
			}
		}
	}

	public void MoveStart()
	{
		anim.SetBool (this.walkHash, true);
		this.isMoving = true;
		this.isFacingToTarget = true;
	}

	public void ChangeRun()
	{
		if (this.isMoving) 
		{
			anim.SetBool (this.walkHash, false);
			anim.SetBool (this.runHash, true);
		}
	}

	public void ChangeWalk()
	{
		if (this.isMoving) 
		{
			anim.SetBool (this.runHash, false);
			anim.SetBool (this.walkHash, true);
		}
	}

	public void ChangeIdle()
	{
		anim.SetBool (this.walkHash, false);
		anim.SetBool (this.runHash, false);
		anim.SetTrigger ("stop");
		this.StopMovement ();
	}

	public void StopMovement()
	{
		this.isMoving = false;
	}

	public void StopMoveRotation()
	{
		this.StopMovement ();
		this.isFacingToTarget = false;
	}

	public void AddStartingPos(StartingPosition startingPos)
	{
		this.startingPos = startingPos;
	}

	public Vector3 getDestination()
	{
		return rotateDestination;
	}

	/// <summary>
	/// Freezes the animator and walking, and remembers whether the zombie was moving so
	/// resumeZombie restores that. The facing rotation in Update keeps running.
	/// </summary>
	public void pauseZombie()
	{
		this.anim.enabled = false;
		this.wasMoving = this.isMoving;
		this.isMoving = false;
	}

	public void resumeZombie()
	{
		this.anim.enabled = true;
		this.isMoving = this.wasMoving;
	}

	private void setNextDestination ()
	{
		Vector3 position = this.startingPos.getNextRoutPoint();
		if (position == this.startingPos.getNullPosition()) 
		{
			// Example: player at the origin, zombie at z 20, playerDistance 5. toPlayer normalizes
			// to (0,0,-1), so the destination is (0,0.6,5) and the look target is the player at
			// height 0.6.
			Vector3 toPlayer = this.playerPosition - this.transform.position;
			this.walkDestination = this.playerPosition - toPlayer.normalized * playerDistance;
			this.walkDestination.y = this.yPosition;
			this.rotateDestination = this.playerPosition;
			this.rotateDestination.y = this.yPosition;
			this.isMovingTowardsPlayer = true;
		}
		else 
		{
			position.y = this.yPosition;
			this.walkDestination = position;
			this.rotateDestination = position;
		}
		// This is measured each time a target is set, and is the scale for the running rotation
		// offset.
		this.initDistance = Vector3.Distance(this.rotateDestination, this.transform.position); 
	}
}
