/*
 * These tests cover the main menu through the Play base class. Game.Start or Menu brings up the
 * menu, and Do points the gaze at a named item and pulls the trigger. Checks then read which
 * screens are active, the gaze text, the PlayerPrefs values and their file, the sign-in state and
 * Do's output. Several tests set progress or achievements through SignIn and Player first, then
 * check what the menu shows for them.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests : Play
{
	/// <summary>
	/// Looked up again on each use, so it always finds the radio of the menu currently built.
	/// </summary>
	private static CardboardAudioSource Radio => GameObject.Find("radio").GetComponent<CardboardAudioSource>();

	[Fact]
	public void FirstStartShowsTheTutorialThenTheHintAndLoadsThePlayer()
	{
		Game.Start();
		Assert.True(Active("VRTutorialUI"));
		Assert.False(Active("target"));
		Assert.Equal("Player", Player.getPlayerName());
		Assert.True(Radio.isPlaying);

		// Each pull closes one screen in turn, the tutorial and then the hint, and only then does
		// the target show.
		Do("pull");
		Assert.False(Active("VRTutorialUI"));
		Assert.True(Active("GPGSHintUI"));
		Do("pull");
		Assert.False(Active("GPGSHintUI"));
		Assert.True(Active("target"));
	}

	[Fact]
	public void GazeShowsAnItemsTextsWithLiveValuesAndSkipsDisabledOrClosedItems()
	{
		Menu();
		Do("look MUSIC");
		// The gaze text is the item's name and its current state, one line each.
		Assert.Equal("Music\nMusic on", Text("mainTextObject"));
		Do("look GPGS_LOG");
		Assert.Equal("Google Play Games\nSign in", Text("mainTextObject"));
		Do("look ACHIEVEMENTS");
		// An item that is disabled, here ACHIEVEMENTS before sign-in, shows no text.
		Assert.Equal(string.Empty, Text("mainTextObject"));
		// EASY_SUN only becomes active after START is pulled, so looking at it fails and is
		// reported in the output. The gaze stays on START.
		Assert.Contains("no active object EASY_SUN", Do("look START", "look EASY_SUN"));
		Assert.Equal("Start game", Text("mainTextObject"));
	}

	[Fact]
	public void StartOpensTheDifficultiesWhichStoreTheModeAndLoadTheGame()
	{
		Menu();
		Do("look START", "pull", "wait 1");
		Assert.True(Active("GameStartOptions"));
		Do("look START");
		// While the options are open, looking at START shows nothing.
		Assert.Equal(string.Empty, Text("mainTextObject"));
		Do("look", "pull", "wait 1");
		Assert.False(Active("GameStartOptions"));

		Assert.Contains("scene DockScene", StartGame("NORMAL_MOON"));
		Assert.Equal((1, 1), (PlayerPrefs.GetInt(PrefCodes.HARDMODE), PlayerPrefs.GetInt(PrefCodes.NIGHTMODE)));
	}

	[Fact]
	public void VRModeTogglesIsKeptAndPicksTheGameUI()
	{
		Menu();
		Do("look VR_MODE", "pull");
		Assert.Equal("VR mode\nCardboard VR on", Text("mainTextObject"));
		// The prefs file holds one key-tab-value line per key, so the toggle has already saved it.
		Assert.Contains("vrmode\t1", File.ReadAllText(Path.Combine(folder, "PlayerPrefs.txt")));

		Menu();
		Assert.True(Cardboard.SDK.VRModeEnabled);
		StartGame("EASY_SUN");
		Assert.True(Active("VRGameUI"));
		Assert.False(Active("NonVRGameUI"));
		Assert.True(Cardboard.SDK.VRModeEnabled);
	}

	[Fact]
	public void MusicTogglesTheRadioAndSilencesTheGamePlaylist()
	{
		Menu();
		Do("look MUSIC", "pull");
		Assert.False(Radio.isPlaying);
		Assert.Equal(0, PlayerPrefs.GetInt(PrefCodes.MUSIC));
		Do("pull");
		Assert.True(Radio.isPlaying);
		// This third pull turns the music off again, so the playlist in the game stays silent.
		Do("pull");

		StartGame("EASY_SUN");
		Assert.False(GameObject.Find("GamePlaylist").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void CreditsOpenAndAPullClosesThem()
	{
		Menu();
		Do("look CREDITS", "pull");
		Assert.True(Active("creditsUI"));
		Do("pull");
		Assert.False(Active("creditsUI"));
	}

	[Fact]
	public void StatsShowTheTotalsAndBonusesAndAPullAtTheSkyClosesThem()
	{
		Menu();
		SignIn();
		Player.updatePlayerDataLevel(3, 2, 100, 1, 5, false, 0.5f, false);
		Do("look STATS", "pull", "wait 1");
		// The first four kill counts given above add up to the total: 3 + 2 + 100 + 1 = 106. The
		// fifth value, 5, is the highest level.
		Assert.Equal("Total zombie kills: 106", Text("totalKills"));
		Assert.Equal("Zombie Nurse killed: 100", Text("totalZNKills"));
		Assert.Equal("Max level reached: 5", Text("maxLevel"));
		Assert.StartsWith("Bonus: +1 kill score, +0 ammunition, ", Text("bonus"));
		Assert.Contains("1 headshot to kill Zombie nurse", Text("bonus"));
		// One worker kill earns no worker bonus, while 100 nurse kills earn the nurse one.
		Assert.DoesNotContain("worker", Text("bonus"));
		Do("look ZMAN");
		Assert.Equal("Zombie man\nKilled: 3", Text("mainTextObject"));

		Do("look", "pull", "wait 1");
		Assert.False(Active("PlayerStats"));
	}

	[Fact]
	public void SignInLinksThePlayerToTheAccountAndSignOutDisablesTheOnlineItems()
	{
		// The account earns an achievement on one device...
		Menu();
		SignIn();
		Player.updatePlayerDataFinal(600);
		Do("pull");
		File.Delete(Path.Combine(folder, "gamePlayers.dat"));

		// ...and a new device's default player gets it with its bonus on signing in.
		Menu();
		Assert.Equal(0, Player.getAmmunitionBonus());
		SignIn();
		Assert.Equal(("player-" + Environment.UserName, Environment.UserName), (Player.getPlayerId(), Player.getPlayerName()));
		Assert.Equal(1, Player.getAmmunitionBonus());
		Assert.True(GameObject.Find("ACHIEVEMENTS").GetComponent<IsLookedAt>().isEnabled);
		Assert.Equal("Google Play Games\nSign out", Text("mainTextObject"));

		// The gaze is still on GPGS_LOG, so this pull signs out.
		Do("pull");
		Assert.False(GameStatic.GPGSLogged);
		Assert.False(GameObject.Find("ACHIEVEMENTS").GetComponent<IsLookedAt>().isEnabled);
		Assert.False(GameObject.Find("LEADERSHIP").GetComponent<IsLookedAt>().isEnabled);
	}

	[Fact]
	public void AchievementsAndLeaderboardShowOnlyWhenSignedIn()
	{
		Menu();
		// When nothing is signed in, these pulls report nothing, and Do returns an empty string.
		Assert.Equal(string.Empty, Do("look ACHIEVEMENTS", "pull", "look LEADERSHIP", "pull"));
		SignIn();
		Player.updatePlayerDataFinal(600);
		Assert.Contains("Achievements completed: ACHIEVEMENT_ID_SCORE_500", Do("look ACHIEVEMENTS", "pull"));
		Assert.Contains("Leaderboard LEADERBOARD_ID_HIGHEST: 600", Do("look LEADERSHIP", "pull"));
	}

	[Fact]
	public void QuitEndsTheProgram()
	{
		Menu();
		Do("look QUIT");
		// Command returns false for this pull, which ends the program through QUIT.
		Assert.False(Game.Command("pull"));
	}
}
