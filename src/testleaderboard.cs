/*
 * Button hook that opens the leaderboard through LeaderboardHandler, signing in first if needed.
 */
using UnityEngine;

public class testleaderboard : MonoBehaviour {

	public testleaderboard () {}

	public void PressButton() {
		LeaderboardHandler.ShowLeaderboard ();
	}
}
