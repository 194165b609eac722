// Stand-in for the Google Play Games plug-in's platform (the sign-in service is not here): Activate() makes
// it Social.Active; its local user signs in on Authenticate and calls back true (false while a test sets
// SignInFails); SignOut signs out.
// Signed in, ReportScore keeps the best score per leaderboard id and ReportProgress the highest progress per
// achievement id (both call back true); signed out they keep nothing and call back false.
// ShowLeaderboardUI / ShowAchievementsUI print what it holds.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;

		/// <summary>Best score reported per leaderboard id.</summary>
		public readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
		/// <summary>Highest progress (100 = unlocked) reported per achievement id.</summary>
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double> ();

		readonly PlayGamesLocalUser user = new PlayGamesLocalUser ();

		public static PlayGamesPlatform Instance {
			get { return instance ?? (instance = new PlayGamesPlatform ()); }
		}

		public static PlayGamesPlatform Activate ()
		{
			Social.Active = Instance;
			Debug.Log ("[PlayGames] activated");
			return Instance;
		}

		/// <summary>Set by a test: the service can't be reached, so sign-in fails.</summary>
		public static bool SignInFails;

		public ILocalUser localUser { get { return user; } }

		public void SignOut ()
		{
			user.authenticated = false;
			Debug.Log ("[PlayGames] signed out");
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			Report (scores, board, score, "ReportScore " + score + " on " + board, callback);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Report (achievements, achievementID, progress, "ReportProgress " + achievementID + " " + progress, callback);
		}

		/// <summary>Signed in, keeps the value under the id when it beats the one held; calls back whether it was signed in.</summary>
		void Report<T> (Dictionary<string, T> best, string id, T value, string line, Action<bool> callback) where T : IComparable<T>
		{
			bool ok = user.authenticated;
			if (ok && (!best.TryGetValue (id, out T held) || value.CompareTo (held) > 0)) best[id] = value;
			Debug.Log ("[PlayGames] " + line + (ok ? "" : " refused: not signed in"));
			if (callback != null) callback (ok);
		}

		public void ShowLeaderboardUI ()
		{
			Debug.Log ("[PlayGames] Leaderboards (" + scores.Count + ")");
			foreach (var pair in scores) Debug.Log ("[PlayGames]   " + pair.Key + ": " + pair.Value);
		}

		public void ShowAchievementsUI ()
		{
			Debug.Log ("[PlayGames] Achievements (" + achievements.Count + ")");
			foreach (var pair in achievements) Debug.Log ("[PlayGames]   " + pair.Key + ": " + pair.Value + "%");
		}

		class PlayGamesLocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate (Action<bool> callback)
			{
				authenticated = !SignInFails;
				Debug.Log ("[PlayGames] " + (authenticated ? "signed in" : "sign-in failed"));
				if (callback != null) callback (authenticated);
			}
		}
	}
}
