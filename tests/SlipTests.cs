/*
 * Plays scenes to check the ammunition bonus and reload, the leaderboard after a game, that the
 * sniper level never drops, the bonus lines on the stats screen, and the online menu items after a
 * game played signed out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SlipTests : Play
{
	[Fact]
	public void TheGunHoldsItsAmmunitionPlusTheBonusAndReloadsToIt()
	{
		Menu();
		SignIn();
		Player.updatePlayerDataFinal(1500);
		Assert.Equal(3, Player.getAmmunitionBonus());
		StartGame("EASY_SUN");
		// A bonus of 3 gives 18 shown, so the base clip is 15.
		Assert.Equal("18", Text("ammunitionText"));
		Do("look", "pull");
		Assert.Equal("17", Text("ammunitionText"));
		EmptyTheGun();
		// The reload already ran 0.3 s inside `EmptyTheGun`, and 2 s more must refill the clip to
		// the full 18.
		Do("wait 2");
		Assert.Equal("18", Text("ammunitionText"));
	}

	[Fact]
	public void TheLeaderboardViewShowsTheBestScoreReportedAfterAGame()
	{
		Menu();
		SignIn();
		StartGame("EASY_SUN");
		Shoot(Zombies.Single());
		Do("look Forfeit", "pull", "wait 3.5", "pull");
		Assert.Contains("Leaderboard LEADERBOARD_ID_HIGHEST: 2", Do("look LEADERSHIP", "pull"));
	}

	[Fact]
	public void ALaterGameDoesNotLowerTheSniperLevel()
	{
		Menu();
		Player.updatePlayerDataLevel(0, 0, 0, 0, 8, false, 1, false);
		// A later, lower level of 3 must leave the earlier 8.
		Player.updatePlayerDataLevel(0, 0, 0, 0, 3, false, 0.9f, false);
		Assert.Equal(8, Player.getLevelSniper());
	}

	[Fact]
	public void TheWorkerBonusLineShowsWithoutTheNurseBonus()
	{
		Menu();
		SignIn();
		Player.updatePlayerDataLevel(0, 0, 0, 100, 1, false, 0, false);
		Do("look STATS", "pull", "wait 1");
		Assert.Contains("2 headshots to kill Zombie worker", Text("bonus"));
		Assert.DoesNotContain("nurse", Text("bonus"));
	}

	[Fact]
	public void BackFromAGameSignedOutTheOnlineItemsStayOff()
	{
		Menu();
		StartGame("EASY_SUN");
		Do("look MainMenu", "pull", "wait 0.5", "look ACHIEVEMENTS");
		// Signed out, looking at the achievements item shows no text, and the leaderboard item
		// stays disabled.
		Assert.Equal(string.Empty, Text("mainTextObject"));
		Assert.False(GameObject.Find("LEADERSHIP").GetComponent<IsLookedAt>().isEnabled);
	}
}
