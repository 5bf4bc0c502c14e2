// Stand-in for the Play Games sign-in and leaderboard service: nothing leaves the machine.
// PLAYGAMES_DECLINE=1 makes the player decline the sign-in.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		static readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public static void Activate() {
			Social.Active = new PlayGamesPlatform();
		}

		public ILocalUser localUser {
			get { return this; }
		}

		public void Authenticate(System.Action<bool> callback) {
			callback(System.Environment.GetEnvironmentVariable("PLAYGAMES_DECLINE") != "1");
		}

		public void ReportScore(long score, string board, System.Action<bool> callback) {
			if (!best.TryGetValue(board, out long old) || score > old) {
				best[board] = score;
			}
			System.Console.WriteLine("score " + score + " reported to " + board);
			// Every report succeeds at once here, while the real service answers later and can
			// report false.
			callback(true);
		}

		public void ShowLeaderboardUI(string board) {
			best.TryGetValue(board, out long score);
			System.Console.WriteLine("leaderboard " + board + ": best " + score);
		}
	}
}
