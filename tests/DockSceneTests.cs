/*
 * These tests play the dock scene end to end through the Play base class. Menu and StartGame set
 * up the game, and Do runs gaze, trigger and wait commands and returns the output text, which some
 * tests search for scene loads and reports. After each step the checks read the shown text of
 * named objects, the live zombies' components, render settings and the saved player data. Many
 * tests first set the player's progress through SignIn and Player, then check what a game built on
 * it shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DockSceneTests : Play
{
	/// <summary>
	/// The world positions that zombies are expected to start from.
	/// </summary>
	private static readonly Vector3[] startPoints =
	{
		new Vector3(-9.21f, 0.6f, 96.37f), new Vector3(27.84f, 0.6f, 36.34f), new Vector3(-42, 0.6f, 8), new Vector3(-62, 0.6f, -24),
		new Vector3(-46, 0.6f, -15), new Vector3(-42, 0.6f, 36), new Vector3(40, 0.6f, 24), new Vector3(24, 0.6f, 51), new Vector3(66, 0.6f, -29),
	};

	/// <summary>
	/// Takes the zombie's distance to the nearest of the nine points. Within 3 units counts as a
	/// start point, which leaves room for the steps a zombie takes after it spawns.
	/// </summary>
	private static bool FromAStartPoint(ZombieHit zombie) => startPoints.Min(p => Vector3.Distance(p, zombie.transform.position)) < 3;

	[Fact]
	public void LevelsSpawnByThePlanAndTheWinAfterLevelTenAddsItsBonus()
	{
		Menu();
		// After the level is chosen, the "Level 1" logo shows and no zombie is out yet. The first
		// zombie is checked 2.7 s later, once the logo is gone.
		Do("look START", "pull", "wait 1", "look EASY_SUN", "pull", "wait 0.5");
		Assert.Equal("Level 1", Text("LevelLogo"));
		Assert.Empty(Zombies);
		Do("wait 2.7");
		Assert.False(Active("LevelLogo"));
		Assert.True(FromAStartPoint(Zombies.Single()));

		// Each ClearLevel finishes the level in play. Passes 2 to 4 clear levels 1 to 3, and each
		// waits 3.1 s so that the next level's zombies are out.
		for (int level = 2; level <= 4; level++)
		{
			ClearLevel();
			Assert.Equal("Level " + level, Text("LevelLogo"));
			Do("wait 3.1");
		}
		// Level 4 starts three zombies at once, each from its own start point.
		Assert.Equal(3, Zombies.Select(z => z.transform.position).Distinct().Count());
		Assert.All(Zombies, z => Assert.True(FromAStartPoint(z)));
		Assert.Equal(new[] { "ZombieMan", "ZombieMan", "ZombieWoman" }, Zombies.Select(z => z.zombieName).OrderBy(n => n));

		// Passes 5 to 10 clear levels 4 to 9, which leaves level 10 in play for the ClearLevel
		// below it.
		for (int level = 5; level <= 10; level++)
		{
			ClearLevel();
		}
		ClearLevel();
		Assert.Equal("Win!!!", Text("EndGameLogo"));
		Do("wait 3.5");
		Assert.Equal("10", Text("resultLevel"));
		// Headshot kills by the plan: 2 a man or woman, 3 a nurse, 4 a worker; then the win bonus.
		Assert.Equal((14 + 14 + 28 + 42 + 63 + 72 + 72 + 77 + 78 + 104 + 100).ToString(), Text("resultScore"));
	}

	[Fact]
	public void TheGunFiresWithItsCooldownReloadsAtZeroAndDropsTheOldClip()
	{
		Menu();
		StartGame("NORMAL_SUN");
		Assert.Equal("15", Text("ammunitionText"));
		// Two pulls with no wait between them spend one round, 15 to 14, because the second pull
		// falls within the cooldown.
		Do("look", "pull", "pull");
		Assert.Equal("14", Text("ammunitionText"));
		EmptyTheGun();
		bool dropped = false;
		// The dropped clip shows only for a short time, so it is polled on each of 30 "wait 0"
		// steps instead of once. It must have been seen at some point and be gone at the end.
		for (int frame = 0; frame < 30; frame++)
		{
			dropped |= Active("oldClip(Clone)");
			Do("wait 0");
		}
		Assert.True(dropped);
		Assert.False(Active("oldClip(Clone)"));
		Assert.Equal("0", Text("ammunitionText"));
		Do("wait 1");
		Assert.Equal("15", Text("ammunitionText"));
	}

	[Fact]
	public void OnlyHeadshotsHurtUnlessEasyAndHitsAreCounted()
	{
		Menu();
		StartGame("NORMAL_SUN");
		ZombieHit zombie = Zombies.Single();
		Shoot(zombie, "body");
		Shoot(zombie, "legs");
		// On Normal, body and leg hits leave the health bar at its full-health colour.
		Assert.Equal(zombie.fullHealthColor, zombie.healthBar.GetComponent<Renderer>().material.GetColor("_Color"));
		Shoot(zombie);
		Assert.True(zombie.isDead());
		Assert.Equal("Score: 3", Text("Score"));
		GameObject headshot = GameObject.Find("Headshot(Clone)");
		float y = headshot.transform.position.y;
		Do("wait 0.3");
		Assert.True(headshot.transform.position.y > y);
		Do("wait 1");
		Assert.Null(GameObject.Find("Headshot(Clone)"));
		Do("look", "pull", "look Forfeit", "pull", "wait 3.5");
		// Four shots were fired: body, legs, the killing headshot and the aimless pull at 695.
		// Three hits out of four give 75%.
		Assert.Equal(("1", "75%"), (Text("resultHeadshots"), Text("resultAccuracy")));

		Menu();
		StartGame("EASY_SUN");
		zombie = Zombies.Single();
		Shoot(zombie, "body");
		Shoot(zombie, "body");
		// On Easy, two body hits turn the bar to its half-health colour, and two leg hits then
		// kill. Any hit counts here.
		Assert.Equal(zombie.halfHealthColor, zombie.healthBar.GetComponent<Renderer>().material.GetColor("_Color"));
		Shoot(zombie, "legs");
		Shoot(zombie, "legs");
		Assert.True(zombie.isDead());
		// A kill without a headshot scores 1 on Easy. The headshot kill at 786 scores 2.
		Assert.Equal("Score: 1", Text("Score"));
	}

	[Fact]
	public void ZombiesWalkTheirRouteRunWhenHurtStopShortAndStrikeUntilGameOver()
	{
		Menu();
		StartGame("EASY_SUN");
		ZombieHit zombie = Zombies.Single();
		Vector3 start = zombie.transform.position, destination = zombie.GetComponent<ZombieMove>().getDestination();
		Do("wait 0.5");
		// The route check measures how much closer the zombie got to its own destination in 0.5 s.
		// A gain of 2 to 2.6 units is about 4 to 5.2 units a second.
		Assert.InRange(Vector3.Distance(destination, start) - Vector3.Distance(destination, zombie.transform.position), 2, 2.6f);
		Shoot(zombie, "body");
		// The first body hit leaves "run" off, and the second, at half health on Easy, turns it
		// on.
		Assert.False(zombie.GetComponent<Animator>().GetBool(Animator.StringToHash("run")));
		Shoot(zombie, "body");
		Assert.True(zombie.GetComponent<Animator>().GetBool(Animator.StringToHash("run")));

		Vector3 player = new Vector3(0, 0.6f, 0);
		// Waits in half-second steps, up to 50 s, for the zombie to come within 5.3 units of the
		// player at (0, 0.6, 0). It must stop no closer than 4.7 units.
		for (int i = 0; i < 100 && Vector3.Distance(zombie.transform.position, player) > 5.3f; i++)
		{
			Do("wait 0.5");
		}
		Assert.InRange(Vector3.Distance(zombie.transform.position, player), 4.7f, 5.3f);
		Transform head = GameObject.Find("headPivot").transform;
		Vector3 rest = head.position;
		bool pushed = false, back = false;
		// A strike must push the head pivot more than 1.4 units away and then bring it back to its
		// rest position. The Vector3 == used here allows a squared distance under 1e-10.
		for (int frame = 0; frame < 60; frame++)
		{
			Do("wait 0");
			pushed |= Vector3.Distance(head.position, rest) > 1.4f;
			back |= pushed && head.position == rest;
		}
		Assert.True(pushed && back);
		Assert.True(int.Parse(Text("hitpointsText")) < 10);
		// Strikes go on until the end logo shows, up to 50 s, with the hit points down to 0.
		for (int i = 0; i < 100 && !Active("EndGameLogo"); i++)
		{
			Do("wait 0.5");
		}
		Assert.Equal(("Game Over", "0"), (Text("EndGameLogo"), Text("hitpointsText")));
	}

	[Fact]
	public void KillScoreAddsTheHeadshotDifficultyNightAndPlayerBonuses()
	{
		Menu();
		SignIn();
		Player.updatePlayerDataLevel(0, 0, 0, 0, 5, false, 0, false);
		StartGame("REALISTIC_MOON");
		Shoot(Zombies.Single());
		Assert.Equal("Score: 8", Text("Score"));
	}

	[Fact]
	public void TheInGameMenuPausesResumesAndGoesBackToTheMainMenu()
	{
		Menu();
		StartGame("EASY_SUN");
		ZombieHit zombie = Zombies.Single();
		Do("look Pause", "pull");
		Assert.True(Active("PauseUi"));
		Assert.False(Active("MenuUi"));
		Vector3 position = zombie.transform.position;
		Do("wait 1");
		// While paused, a full second of waiting leaves the zombie exactly where it was.
		Assert.Equal(position, zombie.transform.position);
		Do("pull", "wait 0.5");
		Assert.False(Active("PauseUi"));
		Assert.NotEqual(position, zombie.transform.position);
		Assert.Contains("scene MainMenu", Do("look MainMenu", "pull"));
	}

	[Fact]
	public void TheResultScreenSumsUpAForfeitAndLeadsToASecondGame()
	{
		Menu();
		StartGame("EASY_SUN");
		Shoot(Zombies.Single());
		Do("look", "pull", "look Forfeit", "pull");
		Assert.Equal("Forfeit...", Text("EndGameLogo"));
		Do("wait 3.5");
		// One headshot kill and one miss on Easy give score 2, one headshot and 50% accuracy.
		Assert.Equal(("1", "2", "1", "50%"), (Text("resultLevel"), Text("resultScore"), Text("resultHeadshots"), Text("resultAccuracy")));
		TextMesh prompt = GameObject.Find("resultPrompt").GetComponent<TextMesh>();
		float alpha = prompt.color.a;
		Do("wait 0.3");
		// The prompt's alpha changes within 0.3 s, so it is blinking and not fixed.
		Assert.NotEqual(alpha, prompt.color.a);

		Assert.Contains("scene MainMenu", Do("pull"));
		// The second game starts with a single zombie and score 0, so nothing carries over from
		// the forfeited game.
		Assert.Contains("scene DockScene", StartGame("EASY_SUN"));
		Assert.Single(Zombies);
		Assert.Equal("Score: 0", Text("Score"));
	}

	[Fact]
	public void NightModeDarkensTheSkyAndRealisticModeLeavesOneHitPoint()
	{
		Menu();
		StartGame("REALISTIC_MOON");
		Assert.Equal(("night sky", 0f), (RenderSettings.skybox.name, RenderSettings.ambientIntensity));
		Assert.False(Active("SunLight"));
		Assert.True(Active("FlashLight"));
		Assert.Equal("1", Text("hitpointsText"));

		Do("look MainMenu", "pull");
		StartGame("NORMAL_SUN");
		Assert.Equal(("day sky", 1f), (RenderSettings.skybox.name, RenderSettings.ambientIntensity));
		Assert.True(Active("SunLight"));
		Assert.False(Active("FlashLight"));
		Assert.Equal("10", Text("hitpointsText"));
	}

	[Fact]
	public void ALevelAndAGameSaveTheProgressAndReportAchievements()
	{
		Menu();
		SignIn();
		StartGame("NORMAL_MOON");
		ClearLevel();
		// Clearing one level of a Normal night game counts toward the level, realistic-night,
		// no-hit and sniper progress, and adds 7 kills.
		Assert.Equal((1, 1, 1, 1, 7), (Player.getLevel(), Player.getLevelRealNight(), Player.getLevelNoHit(), Player.getLevelSniper(), Player.getTotalZMKillCount()));
		Do("look Forfeit", "pull", "wait 0.1");

		var saved = new GamePlayersData();
		saved.loadPlayerData();
		PlayerData player = saved.getPlayerData(Player.getPlayerId());
		// The game is read back from the saved data file rather than from Player. One cleared
		// level gave 35 points as both the highest and the total score.
		Assert.Equal((35, 35, 1, 1, 7), (player.getHighestScore(), player.getTotalScore(), player.getLevelSniper(), player.getLevelNoHit(), player.getTotalKillCount()));
		Assert.Equal(1, player.getAmmunitionBonus());
		// The achievement shows in the output once the result screen is passed and ACHIEVEMENTS is
		// pulled in the menu.
		Assert.Contains("ACHIEVEMENT_ID_LVL_RN_1", Do("wait 3.5", "pull", "look ACHIEVEMENTS", "pull"));
	}

	[Fact]
	public void AchievementBonusesApplyInTheNextGame()
	{
		Menu();
		SignIn();
		Player.updatePlayerDataLevel(2000, 0, 100, 100, 1, false, 0.5f, false);
		Player.updatePlayerDataLevel(0, 0, 0, 0, 5, false, 1, false);
		StartGame("EASY_SUN");
		DockSceneControl control = DockSceneControl.control;
		Assert.Equal((1.5f, 3f, 3f, 6f), (control.zombieMan.GetComponent<ZombieHit>().maxHitPoints, control.zombieWoman.GetComponent<ZombieHit>().maxHitPoints,
			control.zombieNurse.GetComponent<ZombieHit>().maxHitPoints, control.zombieWorker.GetComponent<ZombieHit>().maxHitPoints));
		// The precision argument of 3 compares to three decimal places.
		Assert.Equal(0.225f, GameObject.Find("hands").GetComponent<animControler>().gunSpeed, 3);

		// The reload of 2 s takes 1.6 s with the bonus.
		EmptyTheGun();
		Do("wait 1.35");
		Assert.NotEqual("0", Text("ammunitionText"));

		// The prefabs outlive the scene, and a second game halves them from their own values again.
		Do("look MainMenu", "pull", "wait 0.5");
		StartGame("EASY_SUN");
		// Still 1.5 and not 0.75: the second game does not halve the already halved value again.
		Assert.Equal(1.5f, DockSceneControl.control.zombieMan.GetComponent<ZombieHit>().maxHitPoints);
	}

	[Fact]
	public void TheEffectsChangeWhatTheyDriveAndThePlaylistMovesOn()
	{
		Menu();
		Do("look START", "pull", "wait 1", "look EASY_SUN", "pull", "wait 1");
		Assert.True(GameObject.Find("LevelLogo").GetComponent<UnityEngine.UI.Text>().material.color.a < 0.2f);
		Do("wait 1.2");
		Assert.Equal("30.00 FPS", Text("FPS"));
		Assert.Equal("30.00", Text("HUDFPS"));
		Assert.NotEqual(Color.white, GameObject.Find("HUDFPS").GetComponent<TextMesh>().color);
		Light fire = GameObject.Find("FireLight").GetComponent<Light>();
		float intensity = fire.intensity;
		Do("wait 0.1");
		// The fire light flickers inside 0.5 to 1, and it changed over 0.1 s.
		Assert.InRange(fire.intensity, 0.5f, 1);
		Assert.NotEqual(intensity, fire.intensity);
		// The water's texture offset follows Time.time, so it scrolls one unit a second.
		Assert.Equal(Time.time, GameObject.Find("Water").GetComponent<Renderer>().material.mainTextureOffset.x);

		AudioSource music = GameObject.Find("GamePlaylist").GetComponent<AudioSource>();
		Assert.Equal("dock theme", music.clip.name);
		// A 90 s wait runs past the first track, and the playlist moves on to the next clip.
		Do("wait 90");
		Assert.Equal("night theme", music.clip.name);
	}
}
