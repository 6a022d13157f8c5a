/*
 * Authenticates the local user with the platform social API on start, logs the result, and opens
 * the leaderboard UI.
 */
using UnityEngine;

public class SocialManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Social.localUser.Authenticate(ProcessAuthentication);
	}

	void ProcessAuthentication (bool success)
	{
		if (success)
		{
			Debug.Log ("Authenticated, checking achievements");
		}
		else
		{
			Debug.Log ("Failed to authenticate");
		}
	}

	public void ShowLeaderboardUI()
	{
		Social.ShowLeaderboardUI();
	}
}
