/*
 * Static helpers that send leaderboard actions through Unity's Social API once the Google Play
 * Games platform has been activated. ShowLeaderboard and PostScore each check sign-in first; if
 * the user is signed out they start an Authenticate call and finish the action in its callback.
 * While a sign-in is pending, both methods return at once, so repeated taps do not start a second
 * login.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.UI;

public class LeaderboardHandler {
	/// <summary>
	/// Shared by both methods; it is cleared first in the callback, whether sign-in succeeded or
	/// failed.
	/// </summary>
	private static bool mWaitingForAuth = false;

	public static void Activate() {
		PlayGamesPlatform.Activate ();
	}

	public static void ShowLeaderboard() {
		if (mWaitingForAuth) {
			return;
		}

		Debug.Log ("Checking user authentication");
		if (Social.localUser.authenticated) {
			Debug.Log ("User is Authenticated. Show Leaderboard");
			Social.ShowLeaderboardUI ();
		} else {
			Debug.Log ("User not Authenticated. Authenticating");
			mWaitingForAuth = true;
			Social.localUser.Authenticate ((bool success) => {
				mWaitingForAuth = false;
				if (success) {
					Social.ShowLeaderboardUI ();
				} else {
					Debug.Log ("Could Not Authenticate user");
				}
			});
		}
	}

	public static void PostScore() {
		if (mWaitingForAuth) {
			return;
		}

		Debug.Log ("Checking user authentication");
		if (Social.localUser.authenticated) {
			// The high score is read at the moment of posting.
			Social.ReportScore (UIManager.getHighScore(), leaderboardID, (bool success) => {
				Debug.Log ("Score post status: " + success);
			});
		} else {
			Debug.Log ("User not Authenticated. Authenticating");
			mWaitingForAuth = true;
			Social.localUser.Authenticate ((bool success) => {
				mWaitingForAuth = false;
				if (success) {
					Social.ReportScore (UIManager.getHighScore(), leaderboardID, (bool status) => {
						Debug.Log ("Score post status: " + status);
					});
				}
			});
		}
	}
    /// <summary>
    /// LeaderboardsLink also reads this ID when it reports scores.
    /// </summary>
    public static string leaderboardID = "YOUR_LEADERBOARD_ID";
}
