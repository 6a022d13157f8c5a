using UnityEngine;

public class FlappyBirdGameManager : Singleton<FlappyBirdGameManager>
{

	public UILabel ScoreLabel;

	/// <summary>
	/// Queries the current score.
	/// </summary>
	public int Score
	{
		get;
		private set;
	}

	/// <summary>
	/// Increments the score.
	/// </summary>
	public void	ScorePlusPlus ()
	{
		Score++;
		// The label is rewritten on every change so it never lags behind Score.
		ScoreLabel.text = Score.ToString();
		audio.Play();
		ScoreLabel.animation.Play();
	}
	
	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60;
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Reset the score.
	/// </summary>
	public void Reset()
	{
		// The label is cleared together with the score.
		Score = 0;
		ScoreLabel.text = Score.ToString();
	}
}
