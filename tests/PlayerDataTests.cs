/*
 * Checks that player data survives a save and a reload, that a first-version score file becomes a
 * single default player, and how `getPlayerData` falls back when no player matches. Each test
 * starts the program with `Menu` in its own empty data folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerDataTests : Play
{
	[Fact]
	public void SavedPlayerDataIsReadBackByAFreshOne()
	{
		Menu();
		SignIn();
		Player.updatePlayerDataLevel(3, 2, 1, 0, 5, false, 0.5f, false);

		// A new `GamePlayersData` has to load from disk, so a different object with the same
		// values shows the data went through the file.
		var fresh = new GamePlayersData();
		fresh.loadPlayerData();
		PlayerData read = fresh.getPlayerData(Player.getPlayerId());
		Assert.NotSame(Player, read);
		Assert.Equal("player-" + Environment.UserName, read.getPlayerId());
		// The expected 6 is the sum of the first four counts (3 + 2 + 1 + 0), and the fifth
		// argument becomes level 5.
		Assert.Equal((6, 3, 2, 1, 5), (read.getTotalKillCount(), read.getTotalZMKillCount(), read.getTotalZWKillCount(), read.getTotalZNKillCount(), read.getLevel()));
		Assert.Equal(1, read.getKillBonus());
	}

	[Fact]
	public void AFirstVersionScoreFileBecomesOneDefaultPlayer()
	{
		var scores = new ScoreData();
		scores.addGameData(3, 40, 5, 2, 1, 1, 1, 20, 10, 4, DateTime.Now, "me");
		scores.addGameData(2, 25, 3, 1, 2, 0, 0, 10, 9, 2, DateTime.Now, "me");
		scores.saveScoreData();

		Menu();
		Assert.Single(CurrentPlayer.control.gamePlayerData.getPlayersData());
		Assert.Equal(PrefCodes.DEFAULTPLAYERID, Player.getPlayerId());
		// The migrated player sums the two games (score 65 = 40 + 25, kills 8 = 5 + 3, then 3 = 2
		// + 1 and 3 = 1 + 2 by type) and keeps the best score, 40, and the higher level, 3.
		Assert.Equal((65, 40, 8, 3, 3, 1, 1, 3), (Player.getTotalScore(), Player.getHighestScore(), Player.getTotalKillCount(), Player.getTotalZMKillCount(),
			Player.getTotalZWKillCount(), Player.getTotalZNKillCount(), Player.getTotalZCKillCount(), Player.getLevel()));
		Assert.Equal(2, Player.getLevelSniper());
		Assert.True(File.Exists(Path.Combine(folder, "gamePlayers.dat")));
		Assert.False(File.Exists(Path.Combine(folder, "gameScore.dat")));

		// Where the new file can't be written, the old one stays for the next start.
		File.Delete(Path.Combine(folder, "gamePlayers.dat"));
		scores.saveScoreData();
		// A folder at the new file's path makes writing that file fail.
		Directory.CreateDirectory(Path.Combine(folder, "gamePlayers.dat"));
		Menu();
		Assert.True(File.Exists(Path.Combine(folder, "gameScore.dat")));
	}

	[Fact]
	public void GetPlayerDataGivesThePlayerElseTheDefaultElseANewDefault()
	{
		Menu();
		GamePlayersData players = CurrentPlayer.control.gamePlayerData;
		PlayerData defaultPlayer = Player;
		// Signed out, any id gets the one default player.
		Assert.Same(defaultPlayer, players.getPlayerData("someone"));

		SignIn();
		// Signing in gives the default player the signed-in id, so an unknown id now creates a new
		// default, and later unknown ids reuse it.
		Assert.Same(defaultPlayer, players.getPlayerData("player-" + Environment.UserName));
		PlayerData newDefault = players.getPlayerData("someone");
		Assert.NotSame(defaultPlayer, newDefault);
		Assert.Equal(PrefCodes.DEFAULTPLAYERID, newDefault.getPlayerId());
		Assert.Same(newDefault, players.getPlayerData("someone else"));
		Assert.Equal(2, players.getPlayersData().Count);
	}
}
