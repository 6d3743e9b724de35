/*
 * Casts a ray each frame from this object toward target to find the menuItem being looked at,
 * keeps it highlighted, and passes Cardboard trigger presses to it as clicks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenuLookedAtControl : MonoBehaviour
{
	public GameObject target;
	menuItem lastLookedItem;

	void Start ()
	{
		Cardboard.SDK.OnTrigger += TriggerPulled;
	}
	
	void Update ()
	{
		RaycastHit hit;
		//faz o caminho ate ao alvo
		Vector3 direction = target.transform.position - transform.position;
		
		Ray ray = new Ray(transform.position,direction);
		
		//se o raycast colido com algo
		if (Physics.Raycast(ray, out hit,100))
		{
			// Only a hit object with a menuItem counts; anything else, or no hit within 100 units,
			// clears the current highlight.
			menuItem collisionItem = hit.transform.gameObject.GetComponent<menuItem>();
			
			
			if(collisionItem != null)
			{
				// The previous item is unmarked before the new one is marked, even when both are
				// the same, so lookedAt runs every frame.
				if(lastLookedItem != null)
				{
					lastLookedItem.notLookedAt();
				}
				lastLookedItem = collisionItem;
				lastLookedItem.lookedAt();
			}
			else
			{
				if(lastLookedItem!=null)
				{
					lastLookedItem.notLookedAt();
					lastLookedItem = null;
				}
			}
		}
		else
		{
			if(lastLookedItem!=null)
			{
				lastLookedItem.notLookedAt();
				lastLookedItem = null;
			}
		}
	}

	void TriggerPulled()
	{
		if(lastLookedItem!=null)
		{
			lastLookedItem.clicked();
		}
	}

	public bool lookingAtMenu()
	{
		return lastLookedItem !=null;
	}
}
