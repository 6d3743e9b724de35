using System.Linq;
using UnityEngine;
using Xunit;

public class DockSceneTests : Play
{
	private static readonly Vector3[] startPoints =
	{
		new Vector3(-9.21f, 0.6f, 96.37f), new Vector3(27.84f, 0.6f, 36.34f), new Vector3(-42, 0.6f, 8), new Vector3(-62, 0.6f, -24),
		new Vector3(-46, 0.6f, -15), new Vector3(-42, 0.6f, 36), new Vector3(40, 0.6f, 24), new Vector3(24, 0.6f, 51), new Vector3(66, 0.6f, -29),
	};

	private static bool FromAStartPoint(ZombieHit zombie) => startPoints.Min(p => Vector3.Distance(p, zombie.transform.position)) < 3;

	[Fact]
	public void LevelsSpawnByThePlanAndTheWinAfterLevelTenAddsItsBonus()
	{
		Menu();
		Do("look START", "pull", "wait 1", "look EASY_SUN", "pull", "wait 0.5");
		Assert.Equal("Level 1", Text("LevelLogo"));
		Assert.Empty(Zombies);
		Do("wait 2.7");
		Assert.False(Active("LevelLogo"));
		Assert.True(FromAStartPoint(Zombies.Single()));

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
		Do("look", "pull", "pull");
		Assert.Equal("14", Text("ammunitionText"));
		for (int shot = 14; shot > 0; shot--)
		{
			Do("wait 0.3", "pull");
		}
		Assert.Equal("0", Text("ammunitionText"));
		Do("wait 0.5");
		Assert.True(Active("oldClip(Clone)"));
		Do("pull", "wait 0.5");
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
		Assert.Equal(("1", "75%"), (Text("resultHeadshots"), Text("resultAccuracy")));

		Menu();
		StartGame("EASY_SUN");
		zombie = Zombies.Single();
		Shoot(zombie, "body");
		Shoot(zombie, "body");
		Assert.Equal(zombie.halfHealthColor, zombie.healthBar.GetComponent<Renderer>().material.GetColor("_Color"));
		Shoot(zombie, "legs");
		Shoot(zombie, "legs");
		Assert.True(zombie.isDead());
		Assert.Equal("Score: 1", Text("Score"));
	}
}
