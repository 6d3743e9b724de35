/*
 * Runs one game session in the dock scene. On start it reads player preferences to choose the VR
 * or non-VR HUD and to apply night and hard modes, builds ten levels of zombie spawn orders and
 * nine spawn points, and halves prefab hit points for earned kill bonuses. Each unpaused frame,
 * Update walks a state machine: level sign delay, timed zombie launches through the level's
 * positions and waves, level completion once every launched zombie has died, and finally the end
 * and result screens. Other scripts feed it through recordShot, playerHit, zombieDied and
 * setAmmunition, reaching it through the static control field.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DockSceneControl : MonoBehaviour
{
	/// <summary>
	/// Singleton set in Awake; any later instance destroys its own GameObject, so this keeps
	/// pointing at the first one.
	/// </summary>
	public static DockSceneControl control;
	//Game scene control
	public GameObject zombieMan;
	public GameObject zombieWoman;
	public GameObject zombieNurse;
	public GameObject zombieWorker;

	public GameObject VRGameUI;
	public GameObject NonVRGameUI;
	/// <summary>
	/// Whichever of the two HUDs is active for this session; every HUD text below is looked up
	/// under it in Start.
	/// </summary>
	private GameObject selectedGameUI;

	private Transform levelText;
	private Transform scoreText;
	private Transform hitPointsText;
	private Transform ammunitionText;
	private Transform endGameTextTrans;
	private Transform levelLogoText;

	//Gave result screen control
	public GameObject resultUI;
	public GameObject resultCaption;
	public GameObject resultLevel;
	public GameObject resultScore;
	public GameObject resultHeadshots;
	public GameObject resultAccuracy;

	public GameObject MenuUi;
	public GameObject PauseUi;
	public GameObject LoadingUI;

	public GameObject player;
	public GameObject head;

	public GameObject target;

	public GameObject FlashLight;
	public GameObject SunLight;
	public Material NightSkybox;

	public float initPlayerHitPoints;
	public int winBonusScore;

	/// <summary>
	/// Remaining health for the whole game; it is not restored between levels, and each level
	/// report compares it with initPlayerHitPoints.
	/// </summary>
	private float playerHitPoints;
	private float delayCounter = 0f;
	/// <summary>
	/// Seconds the level sign stays up before the level's first zombies spawn.
	/// </summary>
	private float delayLevelBegin = 3f;
	private bool levelLogoShown = false;

	private float resultScreenCount = 0f;
	private float resultScreenDelay = 3f;

	/// <summary>
	/// endGame only sets justFinished; the next unpaused Update turns it into finished, stops the
	/// zombies and saves the final score once.
	/// </summary>
	private bool justFinished = false;
	private bool finished = false;
	/// <summary>
	/// Set once the result screen shows; from then on the trigger loads the main menu and Update
	/// stops counting toward the result screen.
	/// </summary>
	private bool mainMenuPossible = false;

	/// <summary>
	/// Index into the current level's positions list of the most recently launched zombie.
	/// </summary>
	private int zombiePosCount = 0;
	/// <summary>
	/// Seconds to wait after that launch before the next one, taken from its ZombiePos.
	/// </summary>
	private float nextZombieIn = 0;
	private float nextZombieInCouter = 0f;

	private bool lastLvlZombieLaunched = false;
	private bool gamePaused = false;

	private int score = 0;

	private int killCount = 0;
	private int killZMCount = 0;
	private int killZWCount = 0;
	private int killZNCount = 0;
	private int killZCCount = 0;

	private int headshots = 0;
	/// <summary>
	/// Kept as floats so hits / shots gives a fractional accuracy rather than integer division.
	/// </summary>
	private float shots = 0f;
	private float hits = 0f;


	private int initAmmunition;
	private string endGameText = string.Empty;

	private int level = 1;
	private int wave = 1;
	private List<LevelConfig> levelConfig = new List<LevelConfig>();
	private List<StartingPosition> positionConfig = new List<StartingPosition>();

	private List<GameObject> zombies = new List<GameObject>();
	/// <summary>
	/// Prefab ZombieHit components whose maxHitPoints were halved in Start, so OnDestroy can
	/// restore exactly those.
	/// </summary>
	private List<ZombieHit> halvedZombies = new List<ZombieHit>();

	private PlayerData playerData;

	void Awake()
	{
		if(control == null)
		{
			control = this;
		}
		else if(control != this)
		{
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start()
	{
		// The trigger only acts through TriggerPulled, which does nothing until the result screen
		// is up.
		Cardboard.SDK.OnTrigger += TriggerPulled;

		// A missing VR preference falls back to non-VR; a stored 0 also gives non-VR, and any
		// other value enables VR.
		if(PlayerPrefs.HasKey(PrefCodes.VRMODE))
		{
			if(PlayerPrefs.GetInt(PrefCodes.VRMODE) == 0)
			{
				player.GetComponent<Cardboard>().VRModeEnabled = false;
			}
			else
			{
				player.GetComponent<Cardboard>().VRModeEnabled = true;
			}
		}
		else
		{
			player.GetComponent<Cardboard>().VRModeEnabled = false;
		}

		if(!player.GetComponent<Cardboard>().VRModeEnabled)
		{
			selectedGameUI = NonVRGameUI;
			VRGameUI.SetActive(false);
		}
		else
		{
			selectedGameUI = VRGameUI;
			NonVRGameUI.SetActive(false);
		}

		// These child names must exist under the selected HUD, because the later GetComponent
		// calls are made on whatever Find returns.
		hitPointsText = selectedGameUI.transform.Find("hitpointsText");
		ammunitionText = selectedGameUI.transform.Find("ammunitionText");
		levelText = selectedGameUI.transform.Find("Level");
		scoreText = selectedGameUI.transform.Find("Score");
		levelLogoText = selectedGameUI.transform.Find("LevelLogo");
		endGameTextTrans = selectedGameUI.transform.Find("EndGameLogo");

		// The first argument is the wave count and the optional second is how many zombies spawn
		// together at level start (default 1); it must not exceed the positions added, since the
		// level start indexes that many. For level 3 (two waves, two at start), both positions
		// spawn at once, then after 6 s the first repeats as wave 2, and the second follows 0.5 s
		// later: four zombies in all.
		LevelConfig Lvl1 = new LevelConfig(7);
		LevelConfig Lvl2 = new LevelConfig(7);
		LevelConfig Lvl3 = new LevelConfig(7, 2);
		LevelConfig Lvl4 = new LevelConfig(7, 3);
		LevelConfig Lvl5 = new LevelConfig(7, 3);
		LevelConfig Lvl6 = new LevelConfig(6, 2);
		LevelConfig Lvl7 = new LevelConfig(9, 2);
		LevelConfig Lvl8 = new LevelConfig(7, 3);
		LevelConfig Lvl9 = new LevelConfig(6, 2);
		LevelConfig Lvl10 = new LevelConfig(4, 3);

		Lvl1.addZombiePos(new ZombiePos(zombieMan, 4));

		Lvl2.addZombiePos(new ZombiePos(zombieWoman, 5));

		Lvl3.addZombiePos(new ZombiePos(zombieMan, 0.5f));
		Lvl3.addZombiePos(new ZombiePos(zombieWoman, 6));

		Lvl4.addZombiePos(new ZombiePos(zombieMan, 0.5f));
		Lvl4.addZombiePos(new ZombiePos(zombieMan, 2));
		Lvl4.addZombiePos(new ZombiePos(zombieWoman, 7));

		Lvl5.addZombiePos(new ZombiePos(zombieNurse, 1));
		Lvl5.addZombiePos(new ZombiePos(zombieMan, 3));
		Lvl5.addZombiePos(new ZombiePos(zombieWoman, 1));
		Lvl5.addZombiePos(new ZombiePos(zombieMan, 8));

		Lvl6.addZombiePos(new ZombiePos(zombieWoman, 0.5f));
		Lvl6.addZombiePos(new ZombiePos(zombieWoman, 3));
		Lvl6.addZombiePos(new ZombiePos(zombieNurse, 4));
		Lvl6.addZombiePos(new ZombiePos(zombieMan, 3));
		Lvl6.addZombiePos(new ZombiePos(zombieNurse, 8));

		Lvl7.addZombiePos(new ZombiePos(zombieWorker, 1));
		Lvl7.addZombiePos(new ZombiePos(zombieMan, 4));
		Lvl7.addZombiePos(new ZombiePos(zombieMan, 6));

		Lvl8.addZombiePos(new ZombiePos(zombieMan, 1));
		Lvl8.addZombiePos(new ZombiePos(zombieNurse, 3));
		Lvl8.addZombiePos(new ZombiePos(zombieWorker, 1));
		Lvl8.addZombiePos(new ZombiePos(zombieWoman, 6));

		Lvl9.addZombiePos(new ZombiePos(zombieNurse, 0.5f));
		Lvl9.addZombiePos(new ZombiePos(zombieWorker, 4));
		Lvl9.addZombiePos(new ZombiePos(zombieMan, 0.5f));
		Lvl9.addZombiePos(new ZombiePos(zombieMan, 2));
		Lvl9.addZombiePos(new ZombiePos(zombieMan, 7));

		Lvl10.addZombiePos(new ZombiePos(zombieWorker, 0.5f));
		Lvl10.addZombiePos(new ZombiePos(zombieWorker, 4));
		Lvl10.addZombiePos(new ZombiePos(zombieWoman, 1));
		Lvl10.addZombiePos(new ZombiePos(zombieMan, 0.5f));
		Lvl10.addZombiePos(new ZombiePos(zombieWoman, 6));
		Lvl10.addZombiePos(new ZombiePos(zombieNurse, 0.5f));
		Lvl10.addZombiePos(new ZombiePos(zombieNurse, 5));
		Lvl10.addZombiePos(new ZombiePos(zombieMan, 1));
		Lvl10.addZombiePos(new ZombiePos(zombieWoman, 0.5f));
		Lvl10.addZombiePos(new ZombiePos(zombieMan, 8));

		levelConfig.Add(Lvl1);
		levelConfig.Add(Lvl2);
		levelConfig.Add(Lvl3);
		levelConfig.Add(Lvl4);
		levelConfig.Add(Lvl5);
		levelConfig.Add(Lvl6);
		levelConfig.Add(Lvl7);
		levelConfig.Add(Lvl8);
		levelConfig.Add(Lvl9);
		levelConfig.Add(Lvl10);

		// createZombie picks among these nine spawn points at random, each with the route points
		// added to it below.
		StartingPosition Pos1 = new StartingPosition(new Vector3(-9.21f, 0.6f, 96.37f));
		StartingPosition Pos2 = new StartingPosition(new Vector3(27.84f, 0.6f, 36.34f));
		StartingPosition Pos3 = new StartingPosition(new Vector3(-42, 0.6f, 8));
		StartingPosition Pos4 = new StartingPosition(new Vector3(-62, 0.6f, -24));
		StartingPosition Pos5 = new StartingPosition(new Vector3(-46, 0.6f, -15));
		StartingPosition Pos6 = new StartingPosition(new Vector3(-42, 0.6f, 36));
		StartingPosition Pos7 = new StartingPosition(new Vector3(40, 0.6f, 24));
		StartingPosition Pos8 = new StartingPosition(new Vector3(24, 0.6f, 51));
		StartingPosition Pos9 = new StartingPosition(new Vector3(66, 0.6f, -29));

		Pos1.addRoutePoint(new Vector3(-11, 0.6f, 29));

		Pos2.addRoutePoint(new Vector3(15.35f, 0.6f, 31.47f));
		Pos2.addRoutePoint(new Vector3(6, 0.6f, 3));

		Pos3.addRoutePoint(new Vector3(-31, 0.6f, 8));

		Pos4.addRoutePoint(new Vector3(-62, 0.6f, -29));

		Pos5.addRoutePoint(new Vector3(-34, 0.6f, -15));

		Pos6.addRoutePoint(new Vector3(-32, 0.6f, 36));

		Pos7.addRoutePoint(new Vector3(29, 0.6f, 24));
		Pos7.addRoutePoint(new Vector3(21, 0.6f, -8));

		Pos8.addRoutePoint(new Vector3(11, 0.6f, 44));

		Pos9.addRoutePoint(new Vector3(66, 0.6f, -40));

		positionConfig.Add(Pos1);
		positionConfig.Add(Pos2);
		positionConfig.Add(Pos3);
		positionConfig.Add(Pos4);
		positionConfig.Add(Pos5);
		positionConfig.Add(Pos6);
		positionConfig.Add(Pos7);
		positionConfig.Add(Pos8);
		positionConfig.Add(Pos9);

		// GetInt returns 0 for a missing key, so night and hard modes stay off unless they were
		// stored.
		if(PlayerPrefs.GetInt(PrefCodes.NIGHTMODE) == 1)
		{
			createNight();
		}

		// Hard mode 2 overrides the Inspector value; hard mode 1 only changes scoring, in
		// zombieDied and in the level report.
		if(PlayerPrefs.GetInt(PrefCodes.HARDMODE) == 2)
		{
			initPlayerHitPoints = 1; //I.e. 1 zombie hit = death
		}

		playerHitPoints = initPlayerHitPoints;
		hitPointsText.GetComponent<Text>().text = playerHitPoints.ToString();

		// setAmmunition may run before this Start because the gun's Start calls it, and then the
		// value was stored in initAmmunition and is shown here.
		setAmmunition(initAmmunition);

		if(CurrentPlayer.control.playerData.getManKillBonus())
		{
			// Halving: a maxHitPoints of 3 becomes 1.5. This edits the prefab, so each new
			// zombie gets the change until OnDestroy undoes it.
			zombieMan.GetComponent<ZombieHit>().maxHitPoints /= 2;
			halvedZombies.Add(zombieMan.GetComponent<ZombieHit>());
		}

		if(CurrentPlayer.control.playerData.getWomanKillBonus())
		{
			zombieWoman.GetComponent<ZombieHit>().maxHitPoints /= 2;
			halvedZombies.Add(zombieWoman.GetComponent<ZombieHit>());
		}

		if(CurrentPlayer.control.playerData.getNurseKillBonus())
		{
			zombieNurse.GetComponent<ZombieHit>().maxHitPoints /= 2;
			halvedZombies.Add(zombieNurse.GetComponent<ZombieHit>());
		}

		if(CurrentPlayer.control.playerData.getWorkerKillBonus())
		{
			zombieWorker.GetComponent<ZombieHit>().maxHitPoints /= 2;
			halvedZombies.Add(zombieWorker.GetComponent<ZombieHit>());
		}

		// Level 1 goes through the same sign delay as later levels; Update spawns its zombies
		// after delayLevelBegin.
		showLevelSign(level);
	}

	// The prefabs outlive the scene, so the next game halves their own values again.
	void OnDestroy()
	{
		// Multiplying by 2 restores each value halved in Start, e.g. 1.5 back to 3.
		foreach(ZombieHit zombie in halvedZombies)
		{
			zombie.maxHitPoints *= 2;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// While paused nothing here advances, including the spawn point timers at the end.
		if(!gamePaused)
		{
			// The branches are exclusive and checked in order, so end handling wins over level
			// flow; justFinished is handled in exactly one frame.
			if(justFinished)
			{
				finished = true;
				justFinished = false;
				stopZombies();

				CurrentPlayer.control.playerData.updatePlayerDataFinal(score);
			}
			else if(finished)
			{
				if(!mainMenuPossible)
				{
					// showResultUI sets mainMenuPossible, so this check lets it run only once.
					if(resultScreenCount >= resultScreenDelay)
					{
						showResultUI();
					}
					else
					{
						resultScreenCount += Time.deltaTime;
					}
				}
			}
			else if(levelLogoShown) //Level Logo
			{
				if(delayCounter < delayLevelBegin)
				{
					delayCounter += Time.deltaTime;
				}
				else
				{
					levelLogoShown = false;
					levelLogoText.gameObject.SetActive(false);
					target.SetActive(true);

					//Start level
					LevelConfig lvlCon = levelConfig[level - 1];
					for(int i = 0; i < lvlCon.getStartZombiesCount(); i++)
					{
						createZombie(lvlCon.getPositions()[i].ZombieObject());
					}
					zombiePosCount = lvlCon.getStartZombiesCount() - 1;
					nextZombieIn = lvlCon.getPositions()[lvlCon.getStartZombiesCount() - 1].getNextIn();
					nextZombieInCouter = 0;
					wave = 1;
					lastLvlZombieLaunched = false;
				}
			}
			else if(!lastLvlZombieLaunched)
			{
				if(nextZombieIn == -1 && zombies.Count == 0)
				{
					launchNextZombie();
				}
				else if(nextZombieInCouter < nextZombieIn)
				{
					nextZombieInCouter += Time.deltaTime;
				}
				else
				{
					launchNextZombie();
				}
			}
			else if(zombies.Count == 0)
			{
				bool hardNight = (PlayerPrefs.GetInt(PrefCodes.HARDMODE) == 1 && PlayerPrefs.GetInt(PrefCodes.NIGHTMODE) == 1);

				// Reports the per-level kill counts, whether hard mode 1 and night were both on,
				// the accuracy over the whole game (hits and shots are never reset), and whether
				// health is still at its starting value.
				CurrentPlayer.control.playerData.updatePlayerDataLevel(killZMCount, killZWCount, killZNCount, killZCCount, level, hardNight, hits / shots, initPlayerHitPoints == playerHitPoints);
				killZMCount = killZWCount = killZNCount = killZCCount = 0;

				// Levels are numbered from 1, so the last level equals levelConfig.Count;
				// finishing it adds winBonusScore before ending.
				if(level == levelConfig.Count)
				{
					score += winBonusScore;
					endGameText = "Win!!!";
					endGame();
				}
				else
				{
					zombiePosCount = 0;
					wave = 1;
					// Both the sign and the HUD level label show the new level number.
					level++;
					string levelNumText = "Level " + level.ToString();
					levelLogoText.GetComponent<Text>().text = levelNumText;
					levelText.GetComponent<Text>().text = levelNumText;
					showLevelSign(level);
				}
			}

			// Spawn point timers advance in every unpaused frame and state, including during the
			// level sign and after the game ends.
			foreach(StartingPosition sPos in positionConfig)
			{
				sPos.updateTime(Time.deltaTime);
			}
		}
	}

	/// <summary>
	/// Acts only once the result screen is shown and the game is not paused: it shows the loading
	/// overlay, then loads the main menu scene asynchronously.
	/// </summary>
	private void TriggerPulled()
	{
		if(!gamePaused)
		{
			if(finished && mainMenuPossible)
			{
				showLoading();
				SceneManager.LoadSceneAsync("MainMenu");
			}
		}
	}

	/// <summary>
	/// Moves to the next position in the level, or past the last position starts the next wave from
	/// position 0. Level 1 (7 waves, one position) therefore spawns its single zombie seven times,
	/// 4 s apart. The flag set at the end stops Update from calling this after the last position of
	/// the last wave.
	/// </summary>
	private void launchNextZombie()
	{
		LevelConfig lvlCon = levelConfig[level - 1];

		if(zombiePosCount + 1 < lvlCon.getPositions().Count)
		{
			zombiePosCount++;
		}
		else if(wave < lvlCon.getWaves())
		{
			wave++;
			zombiePosCount = 0;
		}

		ZombiePos newZombie = lvlCon.getPositions()[zombiePosCount];

		createZombie(newZombie.ZombieObject());
		nextZombieIn = newZombie.getNextIn();
		nextZombieInCouter = 0;

		if(zombiePosCount + 1 == lvlCon.getPositions().Count && wave == lvlCon.getWaves())
		{
			lastLvlZombieLaunched = true;
		}
	}

	private void createZombie(GameObject zombieObject)
	{
		int randPos;
		while(true)
		{
			// Random.value can be 0, which counts as the first start point. The loop spins until a
			// free start point comes up, so at least one must be free.
			randPos = Math.Max(0, Mathf.CeilToInt(UnityEngine.Random.value * positionConfig.Count) - 1);
			// With nine points, a Random.value of 0.5 gives CeilToInt(4.5) - 1 = 4 and 1.0 gives
			// 8, so every index from 0 to 8 can come up.
			if(positionConfig[randPos].isAvailable())
			{
				break;
			}
		}

		StartingPosition startPos = positionConfig[randPos];
		// Marks the point through usePosition; isAvailable and the timers advanced in Update
		// decide when it can be picked again.
		positionConfig[randPos].usePosition();

		GameObject newZombie = (GameObject) Instantiate(zombieObject, startPos.getStartingPosition(), zombieObject.transform.localRotation);
		// The zombie receives startPos.Clone() rather than the list entry itself.
		newZombie.GetComponent<ZombieMove>().AddStartingPos(startPos.Clone());
		// Tracked until zombieDied removes it; an empty list is what lets a level end.
		zombies.Add(newZombie);
	}

	/// <summary>
	/// Also restarts delayCounter, so Update waits delayLevelBegin before spawning.
	/// </summary>
	private void showLevelSign(int levelNum)
	{
		levelLogoText.GetComponent<Text>().text = "Level " + levelNum.ToString();
		levelLogoText.gameObject.SetActive(true);
		target.SetActive(false);

		delayCounter = 0f;
		levelLogoShown = true;
	}

	/// <summary>
	/// Runs once, resultScreenDelay seconds after the game ended, and replaces the HUD with the
	/// result panel.
	/// </summary>
	private void showResultUI()
	{
		stopZombies();

		target.SetActive(false);
		selectedGameUI.SetActive(false);
		resultUI.SetActive(true);

		resultCaption.GetComponent<TextMesh>().text = endGameText;
		resultLevel.GetComponent<TextMesh>().text = level.ToString();
		resultScore.GetComponent<TextMesh>().text = score.ToString();
		resultHeadshots.GetComponent<TextMesh>().text = headshots.ToString();
		// The zero check avoids dividing by zero when no shot was fired.
		if(shots == 0f)
		{
			resultAccuracy.GetComponent<TextMesh>().text = "0%";
		}
		else
		{
			// For example, 7 hits from 9 shots gives 7 / 9 * 100 rounded to two places, 77.78%.
			resultAccuracy.GetComponent<TextMesh>().text = (Math.Round(hits / shots * 100, 2)).ToString() + "%";
		}

		mainMenuPossible = true;
	}

	/// <summary>
	/// Win, death and forfeit all end here: it shows the end text and leaves the rest to Update
	/// through justFinished.
	/// </summary>
	private void endGame()
	{
		target.SetActive(false);
		MenuUi.SetActive(false);
		endGameTextTrans.GetComponent<Text>().text = endGameText;
		endGameTextTrans.gameObject.SetActive(true);

		justFinished = true;
	}

	/// <summary>
	/// Called when the game ends and again when results show; living zombies stop attacking and go
	/// idle, while dead ones are left alone.
	/// </summary>
	private void stopZombies()
	{
		foreach(GameObject zom in zombies)
		{
			if(!zom.GetComponent<ZombieHit>().isDead())
			{
				zom.GetComponent<ZombieAttack>().StopAttack();
				zom.GetComponent<ZombieMove>().ChangeIdle();
			}
		}
	}

	private void createNight()
	{
		RenderSettings.ambientIntensity = 0f;
		RenderSettings.skybox = NightSkybox;

		SunLight.SetActive(false);
		FlashLight.SetActive(true);
	}

	/// <summary>
	/// Each call counts one shot; a headshot is counted whenever wasHeadshot is true, whatever
	/// wasHit is.
	/// </summary>
	public void recordShot(bool wasHit, bool wasHeadshot)
	{
		shots++;

		if(wasHit)
		{
			hits++;
		}

		if(wasHeadshot)
		{
			headshots++;
		}
	}

	/// <summary>
	/// Damage after the game has ended is ignored. Health is clamped at 0, and death plays the
	/// death sound and ends with Game Over instead of the hit sound and head reaction; the HUD
	/// shows the new value either way. With hard mode 2 health is 1, so any damage of 1 or more
	/// ends the game.
	/// </summary>
	public void playerHit(float damage, Vector3 zombiePosition)
	{
		if(!justFinished && !finished)
		{
			playerHitPoints -= damage;
			if(playerHitPoints <= 0)
			{
				playerHitPoints = 0;
				head.GetComponent<PlayerVoiceControl>().playDies();
				endGameText = "Game Over";
				endGame();
			}
			else
			{
				head.GetComponent<PlayerVoiceControl>().playHit();
				head.transform.parent.GetComponent<HeadMove>().playerHit(zombiePosition);
			}
			hitPointsText.GetComponent<Text>().text = playerHitPoints.ToString();
		}
	}

	/// <summary>
	/// The kill score is killScore, plus 1 for a headshot, plus 1 in hard mode 1 or 3 in hard mode
	/// 2, plus 2 at night, plus the player's kill bonus. For example, killScore 2 with a headshot,
	/// hard mode 2 and night, and no bonus, gives 2 + 1 + 3 + 2 = 8.
	/// </summary>
	public void zombieDied(GameObject deadZombie, string zombieName, int killScore, bool isHeadshot)
	{
		zombies.Remove(deadZombie);
		killCount++;
		// The name must match one of these strings exactly; any other name is still removed and
		// scored but gets no per-type count for the level report.
		switch(zombieName)
		{
		case "ZombieMan":
			killZMCount++;
			break;
		case "ZombieWoman":
			killZWCount++;
			break;
		case "ZombieNurse":
			killZNCount++;
			break;
		case "ZombieWorker":
			killZCCount++;
			break;
		}
		if(isHeadshot)
		{
			killScore++;
		}

		if(PlayerPrefs.GetInt(PrefCodes.HARDMODE) == 1)
		{
			killScore++;
		}
		else if(PlayerPrefs.GetInt(PrefCodes.HARDMODE) == 2)
		{
			killScore += 3;
		}

		if(PlayerPrefs.GetInt(PrefCodes.NIGHTMODE) == 1)
		{
			killScore += 2;
		}

		killScore += CurrentPlayer.control.playerData.getKillBonus();

		score += killScore;
		scoreText.GetComponent<Text>().text = "Score: " + score.ToString();
	}

	/// <summary>
	/// Before Start has found the HUD text, the value is only stored in initAmmunition; after that
	/// it goes straight to the display.
	/// </summary>
	public void setAmmunition(int ammunition)
	{
		if(ammunitionText != null)
		{
			ammunitionText.GetComponent<Text>().text = ammunition.ToString();
		}
		else
		{
			initAmmunition = ammunition;
		}
	}

	/// <summary>
	/// Stays false until the Update after endGame has run, even though justFinished is already set.
	/// </summary>
	public bool isGameFinished()
	{
		return finished;
	}

	public void forfeitGame()
	{
		endGameText = "Forfeit...";
		endGame();
	}


	/// <summary>
	/// Time.timeScale 0 freezes Time.deltaTime-based timers, and gamePaused makes Update and
	/// TriggerPulled skip their work; resumeGame undoes both and brings back the menu UI.
	/// </summary>
	public void pauseGame()
	{
		gamePaused = true;
		Time.timeScale = 0;
		PauseUi.SetActive(true);
		MenuUi.SetActive(false);
	}

	public void resumeGame()
	{
		gamePaused = false;
		Time.timeScale = 1;
		PauseUi.SetActive(false);
		MenuUi.SetActive(true);
	}

	public bool isGamePaused()
	{
		return gamePaused;
	}

	public void showLoading()
	{
		LoadingUI.SetActive(true);
	}
}
