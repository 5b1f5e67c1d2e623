// Stand-in for the Google Play Games plugin (GPGSUnityPlugin and the GooglePlayGames namespaces
// the scripts import): no service. A sign-in always succeeds, and the leaderboards are kept in
// memory, the best score per leaderboard id.
using System.Collections.Generic;

namespace GooglePlayGames {
}

namespace GooglePlayGames.BasicApi.SavedGame {
}

public static class GPGSUnityPlugin {
	public static bool debugLog, started, connected, signedIn;
	public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	// what the last ShowLeaderboards showed
	public static Dictionary<string, long> shown;

	public static void EnableDebugLog (bool enable) {
		debugLog = enable;
	}

	public static void StartPlay (bool enable) {
		started = enable;
	}

	public static void StartConnections () {
		connected = true;
	}

	public static void BeginUserInitiatedSignIn () {
		signedIn = true;
	}

	public static void SubmitScore (string leaderboardId, long score) {
		long best;
		if (signedIn && (!scores.TryGetValue(leaderboardId, out best) || score > best)) scores[leaderboardId] = score;
	}

	public static void ShowLeaderboards () {
		shown = new Dictionary<string, long>(scores);
	}
}
