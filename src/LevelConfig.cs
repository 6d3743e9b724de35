/*
 * Holds one level's spawn plan: the wave count, how many zombies spawn together when the level
 * begins, and the ordered list of zombie and delay pairs played through once per wave.
 * DockSceneControl reads it through the getters and walks the list by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelConfig
{
	private int waves = 0;
	private int startZombiesCount = 1;
	private List<ZombiePos> positions = new List<ZombiePos>();

	public LevelConfig()
	{
	}

	public LevelConfig(int waves)
	{
		this.waves = waves;
	}

	public LevelConfig(int waves, int startZombiesCount)
	{
		this.waves = waves;
		this.startZombiesCount = startZombiesCount;
	}

	/// <summary>
	/// The passed list is stored by reference, so later addZombiePos calls also add to the caller's
	/// list.
	/// </summary>
	public LevelConfig(int waves, List<ZombiePos> positions)
	{
		this.waves = waves;
		this.positions = positions;
	}

	public LevelConfig(int waves, int startZombiesCount, List<ZombiePos> positions)
	{
		this.waves = waves;
		this.startZombiesCount = startZombiesCount;
		this.positions = positions;
	}

	public void addZombiePos(ZombiePos position)
	{
		positions.Add(position);
	}

	public void addZombiePos(GameObject zombie, float nextIn)
	{
		positions.Add(new ZombiePos(zombie, nextIn));
	}

	public void setWaves(int waves)
	{
		this.waves = waves;
	}

	public void setStartZombiesCount(int count)
	{
		startZombiesCount = count;
	}

	public int getWaves()
	{
		return waves;
	}

	public int getStartZombiesCount()
	{
		return startZombiesCount;
	}

	public List<ZombiePos> getPositions()
	{
		return positions;
	}
}
