/*
 * Holds a spawn point and an ordered route, handing out the route's points one per call. After
 * usePosition the spawn stays unavailable until updateTime has summed delayTime seconds. Clone
 * copies the point and the route, but not the route cursor or the cooldown.
 */
using UnityEngine;
using System.Collections.Generic;

public class StartingPosition
{
	private Vector3 startingPoint;
	private List<Vector3> route = new List<Vector3>();
	private int nextPosition=0;
	private float lastUsed;
	private bool wasUsed = false;
	/// <summary>
	/// This sentinel is returned once the route is exhausted. Callers compare against
	/// getNullPosition() to detect it.
	/// </summary>
	private Vector3 nullPosition = new Vector3(-1000,-1000,-1000);
	private float delayTime = 5;
	
	public StartingPosition(Vector3 startingPoint)
	{
		this.startingPoint = startingPoint;
	}

	public void addRoutePoint(Vector3 routePoint)
	{
		this.route.Add (routePoint);
	}

	public Vector3 getStartingPosition()
	{
		return startingPoint;
	}

	public Vector3 getNextRoutPoint()
	{
		Vector3 nextPoint;
		// With three route points, successive calls return points 0, 1 and 2, then the sentinel on
		// every later call.
		if (this.nextPosition >= this.route.Count) 
		{
			nextPoint = this.nullPosition;
		} 
		else 
		{
			nextPoint = this.route [this.nextPosition];
			this.nextPosition++;
		}
		return nextPoint;
	}

	public Vector3 getNullPosition()
	{
		return nullPosition;
	}

	public StartingPosition Clone()
	{
		StartingPosition newPos = new StartingPosition (this.startingPoint);
		foreach(Vector3 point in this.route)
		{
			newPos.addRoutePoint(point);
		}
		return newPos;
	}

	public void usePosition()
	{
		wasUsed = true;
		lastUsed = 0;
	}

	public bool isAvailable()
	{
		return !wasUsed;
	}

	public void updateTime(float timeDelta)
	{
		// With delayTime 5, a spawn used at time 0 becomes available again on the first update
		// where the summed deltas reach 5.
		if (wasUsed) {
			lastUsed += timeDelta;
			if(lastUsed >= delayTime)
			{
				wasUsed = false;
			}
		}
	}
}
