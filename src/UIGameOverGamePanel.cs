/*
 * On show, compares the current score with the stored top score, saves and flags a new best, fills
 * both labels and reports the score to the leaderboard.
 */
using UnityEngine;

public class UIGameOverGamePanel : UIGamePanel {

	public UILabel ScoreLabel;
	public UILabel TopScoreLabel;

	public const string TOP_SCORE = "TopScore";

	public GameObject NewHighScoreLabel;

	public override void Show ()
	{
		base.Show();

		Debug.Log ("SHOWING GAMEOVER SCREEN!");

		var currentScore = Singleton<FlappyBirdGameManager>.Instance.Score;
		// PlayerPrefs.GetInt returns 0 when the key has never been set, so the first positive
		// score becomes the top score.
		var topScore = PlayerPrefs.GetInt(TOP_SCORE);
		// Strictly greater, so tying the top score does not show the new-best label.
		if (currentScore > topScore)
		{
			topScore = currentScore;
			PlayerPrefs.SetInt(TOP_SCORE, topScore);
			NewHighScoreLabel.SetActive(true);
		}
		else
		{
			NewHighScoreLabel.SetActive(false);
		}

		ScoreLabel.text = currentScore.ToString();
		TopScoreLabel.text = topScore.ToString();

		ReportScore(currentScore, leaderboardID);
	}

	public const string leaderboardID = "com.quarivan.flappybirdjunior.leaderboard.highscore";
	
	void ReportScore (long score, string leaderboardID)
    {
        Debug.Log("Reporting score " + score + " on leaderboard " + leaderboardID);
        // The callback runs when the platform answers and only logs the outcome.
        Social.ReportScore(score, leaderboardID, success => {
            Debug.Log(success ? "Reported score successfully" : "Failed to report score");
        });
    }
}
