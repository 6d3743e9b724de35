/*
 * Serializable record of one game's results: level reached, score, total and per-kind zombie
 * kills, shots, hits, headshots, when it was recorded and the player. Values are set only through
 * the full constructor and read through getters; the empty constructor leaves every count at zero
 * and the player empty.
 */
using UnityEngine;
using System;

[Serializable]
public class GameScore 
{
	int reachedLevel = 0;
	int score = 0 ;
	int zombiesKilled = 0;
	int zombieManKilled = 0;
	int zombieWomanKilled = 0;
	int zombieNurseKilled = 0;
	int zombieWorkerKilled = 0;
	int shots = 0;
	int hits = 0;
	int headshots = 0;
	/// <summary>
	/// Stays at default(DateTime) when the empty constructor is used.
	/// </summary>
	DateTime recorded ;
	
	String player = string.Empty;

	public GameScore ()
	{

	}

	/// <summary>
	/// Parameters map one-to-one onto the fields; none are checked, so the total need not match the
	/// per-kind counts.
	/// </summary>
	public GameScore (int reachedLevel, int score, int zombiesKilled, int zombieManKilled, int zombieWomanKilled, int zombieNurseKilled, int zombieWorkerKilled, int shots, int hits, int headshots, DateTime recorded, string player)
	{
		this.reachedLevel = reachedLevel;
		this.score = score;
		this.zombiesKilled = zombiesKilled;
		this.zombieManKilled = zombieManKilled;
		this.zombieWomanKilled = zombieWomanKilled;
		this.zombieNurseKilled = zombieNurseKilled;
		this.zombieWorkerKilled = zombieWorkerKilled;
		this.shots = shots;
		this.hits = hits;
		this.headshots = headshots;
		this.recorded = recorded;
		this.player = player;
	}
	
	public int getReachedLevel()
	{
		return this.reachedLevel ;
	}
	
	public int getScore()
	{
		return this.score ;
	}

	public int getZombieKilled()
	{
		return this.zombiesKilled ;
	}
	
	public int getZombieManKilled()
	{
		return this.zombieManKilled ;
	}

	public int getZombieWomanKilled()
	{
		return this.zombieWomanKilled ;
	}

	public int getZmbieNurseKilled()
	{
		return this.zombieNurseKilled ;
	}

	public int getZmbieWorkerKilled()
	{
		return this.zombieWorkerKilled ;
	}

	public int getShots()
	{
		return this.shots;
	}

	public int getHits()
	{
		return this.hits;
	}
	
	public int getHeadshots()
	{
		return this.headshots ;
	}
	
	public DateTime getRecorded()
	{
		return this.recorded ;
	}

	public String getPlayer()
	{
		return this.player ;
	}
}
