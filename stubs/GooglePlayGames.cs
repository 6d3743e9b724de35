// Stand-in for the Google Play Games plugin for Unity (GooglePlayGames, GooglePlayGames.BasicApi), a
// sign-in and games service that cannot be had here. It signs in the machine's user, keeps the
// account's completed achievements and best scores in a file in persistentDataPath, and its views
// print to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public bool savedGames, requireGooglePlus;

		public class Builder
		{
			private readonly PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration();

			public Builder EnableSavedGames()
			{
				configuration.savedGames = true;
				return this;
			}

			public Builder RequireGooglePlus()
			{
				configuration.requireGooglePlus = true;
				return this;
			}

			public PlayGamesClientConfiguration Build() => configuration;
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		internal static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance => instance ??= new PlayGamesPlatform();
		public static bool DebugLogEnabled;
		public static PlayGamesClientConfiguration Configuration { get; private set; }
		private readonly PlayGamesUser user = new PlayGamesUser();

		public static void InitializeInstance(PlayGamesClientConfiguration configuration) => Configuration = configuration;

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser => user;

		public void SignOut() => user.signedIn = false;

		// The account: lines "achievement ID" and "score BOARD VALUE".
		private static string AccountFile => Path.Combine(Application.persistentDataPath, "PlayGamesAccount.txt");
		private static List<string> Account() => File.Exists(AccountFile) ? File.ReadAllLines(AccountFile).ToList() : new List<string>();
		private static long? Best(List<string> account, string board) =>
			account.Where(l => l.StartsWith("score " + board + " ")).Select(l => (long?)long.Parse(l.Split(' ')[2])).FirstOrDefault();

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			List<string> account = Account();
			if (user.signedIn && progress >= 100 && !account.Contains("achievement " + achievementID))
			{
				File.WriteAllLines(AccountFile, account.Append("achievement " + achievementID));
			}
			callback(user.signedIn);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			List<string> account = Account();
			if (user.signedIn && !(Best(account, board) >= score))
			{
				File.WriteAllLines(AccountFile, account.Where(l => !l.StartsWith("score " + board + " ")).Append($"score {board} {score}"));
			}
			callback(user.signedIn);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(user.signedIn
				? Account().Where(l => l.StartsWith("achievement ")).Select(l => (IAchievement)new PlayGamesAchievement(l.Substring(12))).ToArray()
				: new IAchievement[0]);
		}

		public void ShowAchievementsUI()
		{
			if (user.signedIn)
			{
				List<string> done = Account().Where(l => l.StartsWith("achievement ")).Select(l => l.Substring(12)).ToList();
				Console.WriteLine("Achievements completed: " + (done.Count == 0 ? "none" : string.Join(", ", done)));
			}
		}

		public void ShowLeaderboardUI(string board)
		{
			if (user.signedIn)
			{
				Console.WriteLine("Leaderboard " + board + ": " + (Best(Account(), board)?.ToString() ?? "no score"));
			}
		}
	}

	/// <summary>The machine's user, whose id and name come from the user name.</summary>
	internal class PlayGamesUser : ILocalUser
	{
		internal bool signedIn;
		public string id => "player-" + Environment.UserName;
		public string userName => Environment.UserName;

		/// <summary>
		/// Sign-in here always succeeds and the callback runs at once with true. The real plugin
		/// signs in a Google account, which can fail.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			callback(true);
		}
	}

	internal class PlayGamesAchievement : IAchievement
	{
		public PlayGamesAchievement(string id) => this.id = id;
		public string id { get; }
		public bool completed => true;
	}
}
