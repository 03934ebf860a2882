// Stand-in for the Google Play Games plugin, a sign-in service that is not rebuilt: no account
// signs in here, so every call answers false and opens nothing; with DebugLogEnabled each call
// prints one line.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi {
	public class PlayGamesClientConfiguration {
		public class Builder {
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}

	public interface OnStateLoadedListener { }
}

namespace GooglePlayGames.OurUtils {
	public static class Misc {
		public static T CheckNotNull<T>(T value) {
			if (value == null)
				throw new ArgumentNullException();
			return value;
		}
	}
}

namespace GooglePlayGames {
	public interface AppStateClient {
		void LoadState(int slot, BasicApi.OnStateLoadedListener listener);
		void UpdateState(int slot, byte[] data, BasicApi.OnStateLoadedListener listener);
	}

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		public static PlayGamesPlatform Instance;
		public static bool DebugLogEnabled;

		/// <summary>
		/// The configuration is ignored here, while the plugin's own InitializeInstance builds its
		/// client from it.
		/// </summary>
		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }
		public static void Activate() { Social.Active = Instance; }

		static void Log(string message) {
			if (DebugLogEnabled)
				Debug.Log("Play Games: " + message);
		}

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback) {
			Log("sign-in refused");
			callback(false);
		}

		public void IncrementAchievement(string id, int steps, Action<bool> callback) {
			Log("achievement " + id + " +" + steps);
			callback(false);
		}

		public void ReportScore(long score, string board, Action<bool> callback) {
			Log("score " + score + " to " + board);
			callback(false);
		}

		public void ShowAchievementsUI() { Log("achievements"); }
		public void ShowLeaderboardUI() { Log("leaderboards"); }
	}
}
