/*
 * Pairs a zombie object with a float nextIn. Both are fixed at construction and read through
 * getters.
 */
using UnityEngine;

public class ZombiePos 
{
	private GameObject zombieObject;
	private float nextIn;
	
	public ZombiePos(GameObject zombieObject, float nextIn)
	{
		this.zombieObject = zombieObject;
		this.nextIn = nextIn;
	}
	
	public GameObject ZombieObject()
	{
		return zombieObject;
	}
	
	public float getNextIn()
	{
		return nextIn;
	}
}
