// Stand-in for Google Play Games: a session in memory that signs the local player in and keeps
// achievements and best scores; nothing is sent anywhere.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		readonly Dictionary<string, double> achievements = new Dictionary<string, double> ();
		readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
		bool signedIn;

		// A new, signed-out session becomes the active social platform.
		public static void Activate () {
			Social.Active = new PlayGamesPlatform ();
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate (Action<bool> callback) {
			signedIn = true;
			callback (true);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			if (signedIn) {
				achievements[achievementID] = progress;
			}
			callback (signedIn);
		}

		public void ReportScore (long score, string board, Action<bool> callback) {
			if (signedIn) {
				scores[board] = Math.Max (score, scores.GetValueOrDefault (board));
			}
			callback (signedIn);
		}

		public void ShowAchievementsUI () {
			Show ("achievements", achievements.Select (achievement => achievement.Key + ": " + achievement.Value + "%"));
		}

		public void ShowLeaderboardUI () {
			Show ("scores", scores.Select (score => score.Key + ": best " + score.Value));
		}

		static void Show (string what, IEnumerable<string> lines) {
			Console.WriteLine (lines.Any () ? string.Join (Environment.NewLine, lines) : "No " + what + " yet.");
		}
	}
}
