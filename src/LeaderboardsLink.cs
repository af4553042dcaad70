/*
 * Clickable object that signs the user in if needed, posts the high score, and opens the
 * leaderboard UI only after the post succeeds. mStatusText tracks progress and goes back to
 * "Ready." three seconds after a failed sign-in.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class LeaderboardsLink : MonoBehaviour {

	private bool mWaitingForAuth = false;
	private string mStatusText = "Ready.";

	void Start () {
	
	}

	void OnMouseUpAsButton() {
		if (mWaitingForAuth) {
			return;
		}

		if (!Social.localUser.authenticated) {
			mWaitingForAuth = true;
			mStatusText = "Authenticating";
			Social.localUser.Authenticate(OnAuthenticated);
		} else {
			// Already signed in, so this runs the success path directly without a second login.
			OnAuthenticated(Social.localUser.authenticated);
		}
	}

	public void OnAuthenticated(bool success) {
		mWaitingForAuth = false;
		if (success) {
			Social.ReportScore(UIManager.getHighScore(), LeaderboardHandler.leaderboardID, OnScorePosted);
		} else {
			mStatusText = "Failed to authenticate.";
			Invoke("SetStatus", 3.0f);
			Debug.Log("Failed to authenticate");
		}
	}

	void SetStatus() {
		mStatusText = "Ready.";
	}

	public void OnScorePosted(bool success) {
		if (success) {
			Debug.Log("Score posted successfully");
			Social.ShowLeaderboardUI();
		} else {
			Debug.Log("Failed to post score");
		}
	}

}
