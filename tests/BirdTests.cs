/*
 * Checks the bird game through the SceneTest helpers. Each test builds the bird scene, delivers
 * presses, contacts and messages to objects by name, and runs frames. It then asserts on the state
 * name, rigidbody values, labels, audio and animation flags, PlayerPrefs and the log. Frames last
 * a fixed 1/60 s, so expected motions are exact multiples of that step.
 */
using UnityEngine;
using Xunit;

public class BirdTests : SceneTest
{
	[Fact]
	public void TapFlapsTheBirdAndStartsTheGame()
	{
		BirdScene();
		Rigidbody body = Get<Rigidbody>("Bird");
		body.velocity = new Vector3(1, -3, 0);
		Send("Controller", "OnPress", true);
		Assert.True(body.useGravity);
		Assert.Equal(0, body.velocity.x);
		// The expected 0.5 equals the FlapForce of 30 over one 1/60 s step at mass 1, as
		// Rigidbody.AddForce computes, starting from a vertical speed of zero rather than -3.
		Assert.Equal(0.5f, body.velocity.y, 4);
		Assert.Equal("Gameplay", State);
		Assert.True(Get<AudioSource>("Controller").isPlaying);
	}

	[Fact]
	public void ReleasesAndTapsOutsideTheAreaDoNothing()
	{
		BirdScene();
		Send("Controller", "OnPress", false);
		Send("Controller", "OnTriggerExit", Get<Collider>("Bird"));
		Hit("Controller", "Grass");
		Send("Controller", "OnPress", true);
		Assert.False(Get<Rigidbody>("Bird").useGravity);
		Assert.Equal("MainMenu", State);
		Hit("Controller", "Bird");
		Send("Controller", "OnPress", true);
		Assert.Equal("Gameplay", State);
	}

	[Fact]
	public void BirdTiltsWithItsVerticalSpeed()
	{
		BirdScene();
		Rigidbody body = Get<Rigidbody>("Bird");
		body.velocity = new Vector3(0, 0.25f, 0);
		Frames(1);
		// The expected 22.5 equals the set speed 0.25 times 90; at -5 the same product, -450, is
		// held at -90.
		Assert.Equal(22.5f, body.transform.eulerAngles.z, 3);
		body.velocity = new Vector3(0, -5, 0);
		Frames(1);
		Assert.Equal(-90, body.transform.eulerAngles.z);
	}

	[Fact]
	public void GrassKillsTheBirdWhereItIs()
	{
		BirdScene();
		Send("Controller", "OnPress", true);
		Hit("Bird", "Grass");
		Rigidbody body = Get<Rigidbody>("Bird");
		Assert.Equal("GameOver", State);
		Assert.False(Get<AutoMoveAndRotate>("Screens").enabled);
		Assert.True(Get<AudioSource>("Bird").isPlaying);
		Assert.False(body.useGravity);
		Assert.Equal(Vector3.zero, body.velocity);
	}

	[Fact]
	public void OnlyHazardsAfterTheFirstFlapKillAndOnlyOnce()
	{
		BirdScene();
		Hit("Bird", "Grass");
		Assert.Equal("MainMenu", State);
		Send("Controller", "OnPress", true);
		Hit("Bird", "Controller");
		Assert.Equal("Gameplay", State);
		Hit("Recycler", "Screen0");
		Hit("Bird", "Saw");
		Assert.Equal("GameOver", State);
		// A saw ends the game but, unlike grass, leaves gravity on.
		Assert.True(Get<Rigidbody>("Bird").useGravity);
		Send("Controller", "OnPress", true);
		Assert.Equal("GameOver", State);
		// Forcing Gameplay again shows that a second grass contact no longer ends the game.
		Get<PropStateMachine>("StateMachine").ChangeState("Gameplay");
		Hit("Bird", "Grass");
		Assert.Equal("Gameplay", State);
	}

	[Fact]
	public void GameOverShowsANewBestAndReportsIt()
	{
		// PlayerPrefs lives in static memory shared by all tests, so the top score is set before
		// the scene is built.
		PlayerPrefs.SetInt(UIGameOverGamePanel.TOP_SCORE, 0);
		BirdScene();
		Send("Controller", "OnPress", true);
		Send("GameManager", "ScorePlusPlus");
		Send("GameManager", "ScorePlusPlus");
		Hit("Bird", "Grass");
		Assert.Equal("2", Get<UILabel>("ScoreLabel").text);
		Assert.Equal("2", Get<UILabel>("TopScoreLabel").text);
		Assert.NotNull(GameObject.Find("NewHighScoreLabel"));
		Assert.Equal(2, PlayerPrefs.GetInt(UIGameOverGamePanel.TOP_SCORE));
		Assert.Contains("Reporting score 2 on leaderboard", Log.ToString());
		Assert.Contains("Reported score successfully", Log.ToString());
	}

	[Fact]
	public void ZeroAndLowerScoresAreNoNewBest()
	{
		PlayerPrefs.SetInt(UIGameOverGamePanel.TOP_SCORE, 0);
		BirdScene();
		Send("Controller", "OnPress", true);
		Hit("Bird", "Grass");
		Assert.Null(GameObject.Find("NewHighScoreLabel"));
		Assert.Equal("0", Get<UILabel>("TopScoreLabel").text);
		PlayerPrefs.SetInt(UIGameOverGamePanel.TOP_SCORE, 5);
		// Reset then Retry start a second round with a stored best of 5, above the new score of 1.
		Send("Bird", "Reset");
		Send("Retry", "TriggerActions");
		Send("Controller", "OnPress", true);
		Send("GameManager", "ScorePlusPlus");
		Hit("Bird", "Grass");
		Assert.Null(GameObject.Find("NewHighScoreLabel"));
		Assert.Equal("1", Get<UILabel>("ScoreLabel").text);
		Assert.Equal("5", Get<UILabel>("TopScoreLabel").text);
		Assert.Equal(5, PlayerPrefs.GetInt(UIGameOverGamePanel.TOP_SCORE));
	}

	[Fact]
	public void ScorePlusPlusCountsAndCelebrates()
	{
		BirdScene();
		Send("GameManager", "ScorePlusPlus");
		Assert.Equal(1, FlappyBirdGameManager.Instance.Score);
		Assert.Equal("1", Get<UILabel>("Score").text);
		Assert.True(Get<AudioSource>("GameManager").isPlaying);
		Assert.True(Get<Animation>("Score").isPlaying);
	}

	[Fact]
	public void ResetAndRetryRestartTheGame()
	{
		BirdScene();
		Send("Controller", "OnPress", true);
		Frames(30);
		Hit("Recycler", "Screen0");
		Send("GameManager", "ScorePlusPlus");
		Hit("Bird", "Grass");
		Send("Bird", "Reset");
		Rigidbody body = Get<Rigidbody>("Bird");
		Assert.Equal(Vector3.zero, body.transform.position);
		Assert.False(body.useGravity);
		ScrollingScreen screens = Get<ScrollingScreen>("Screens");
		// Reset returns the screens to the -1280, 0 and 1280 that BuildBirdScene gave them, after
		// 30 frames of scrolling and a recycle.
		Assert.Equal(new[] { -1280f, 0, 1280 }, screens.GameScreens.ConvertAll(screen => screen.transform.position.x));
		Assert.True(screens.GameScreens.TrueForAll(screen => !screen.SawsActive));
		Assert.True(Get<AutoMoveAndRotate>("Screens").enabled);
		Assert.Equal(0, FlappyBirdGameManager.Instance.Score);
		Assert.Equal("0", Get<UILabel>("Score").text);
		Send("Retry", "TriggerActions");
		Assert.Equal("MainMenu", State);
		// GameObject.Find skips inactive objects, so null means the GameOver panel is hidden.
		Assert.Null(GameObject.Find("GameOver"));
	}

	[Fact]
	public void ScreensScrollAndTheFrontOneIsRecycled()
	{
		BirdScene();
		Send("Controller", "OnPress", true);
		ScrollingScreen screens = Get<ScrollingScreen>("Screens");
		float start = screens.transform.position.x;
		Frames(60);
		// 60 frames of 1/60 s at -320 units a second move the screens exactly 320 units; the
		// two-decimal tolerance allows for float sums.
		Assert.Equal(start - 320, screens.transform.position.x, 2);
		GameScreen front = screens.GameScreens[0];
		// Read before the hit: the recycled front screen must land on the last screen's Respawn
		// and take its place at index 2.
		Vector3 respawn = screens.GameScreens[2].Respawn.position;
		Hit("Recycler", "Screen0");
		Assert.Equal(respawn, front.transform.position);
		Assert.Same(front, screens.GameScreens[2]);
		Assert.True(front.SawsActive);
	}

	[Fact]
	public void RecyclingOutsideGameplayLeavesTheSawsOff()
	{
		BirdScene();
		// A Recycler contact with Grass leaves the screen order as built.
		Hit("Recycler", "Grass");
		Assert.Equal("Screen0", Get<ScrollingScreen>("Screens").GameScreens[0].name);
		Hit("Recycler", "Screen0");
		Assert.Equal("Screen0", Get<ScrollingScreen>("Screens").GameScreens[2].name);
		Assert.False(Get<GameScreen>("Screen0").SawsActive);
	}

	[Fact]
	public void JuggledSawTakesItsHeightOnTheNextUpdate()
	{
		BirdScene();
		Send("Controller", "OnPress", true);
		SawSpawner saw = Get<GameScreen>("Screen0").transform.Search("Saw").GetComponent<SawSpawner>();
		saw.height = 2;
		Hit("Recycler", "Screen0");
		Assert.InRange(saw.height, 0, 1);
		// The new height is not applied at once: y stays 0 until the next frame, then becomes
		// minHeight + (maxHeight - minHeight) × height. A height of 0.25 gives -2 + 4 × 0.25 = -1.
		Assert.Equal(0, saw.transform.localPosition.y);
		Frames(1);
		Assert.Equal(saw.minHeight + (saw.maxHeight - saw.minHeight) * saw.height, saw.transform.localPosition.y, 4);
	}

	[Fact]
	public void SocialSignsInAndShowsTheLeaderboard()
	{
		BirdScene();
		// Sign-in is already logged after BirdScene, before any input.
		Assert.Contains("Authenticated, checking achievements", Log.ToString());
		Send("Controller", "OnPress", true);
		Hit("Bird", "Grass");
		Send("Social", "ShowLeaderboardUI");
		Assert.Contains(UIGameOverGamePanel.leaderboardID + ": ", Log.ToString());
	}

	[Fact]
	public void TimeLabelShowsRealTime()
	{
		BirdScene();
		string[] lines = Get<UILabel>("Time").text.Split('\n');
		// The label's text is the seconds, a line break, then "time".
		Assert.Equal("time", lines[1]);
		Assert.True(float.Parse(lines[0]) > 0);
	}
}
