/*
 * Runs one of two scenes from a line-based script: the argument "shield" picks the shield scene,
 * and anything else picks the bird scene. Main builds the scene through AddComponent calls, runs
 * one Host frame, then takes each input line as a frame count or as a message to a named active
 * object. After every line, handled or rejected, it prints a status line read from the static
 * fields that the chosen builder filled.
 */
using System;
using System.Linq;
using InteractionSystem.Actions;
using InteractionSystem.Triggers;
using UnityEngine;

/// <summary>
/// Plays the engine's part: builds a scene in code as the editor's scene would hold it, then reads
/// one event a line from standard input and prints one status line after each.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		bool shield = args.Length > 0 && args[0] == "shield";
		if (shield)
		{
			BuildShieldScene();
		}
		else
		{
			BuildBirdScene();
		}
		// This first frame runs Awake and Start. Before it, PropStateMachine has no CurrentState,
		// and BirdStatus would fail reading it.
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// An exception from a command, even one thrown inside a message receiver, is printed
			// as type and message, and reading goes on. Host.Call does not wrap receivers'
			// exceptions, so their own type shows.
			try
			{
				Handle(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			Console.WriteLine(shield ? ShieldStatus() : BirdStatus());
		}
	}

	/// <summary>
	/// Runs "frames N", or sends "OBJECT MESSAGE [VALUE]"; VALUE is true, false or the name of an object whose Collider is passed.
	/// </summary>
	private static void Handle (string[] words)
	{
		if (words.Length == 2 && words[0] == "frames")
		{
			// A zero or negative N runs no frame, and a non-number makes int.Parse throw into
			// Main's catch. Frames are 1/60 s, so "frames 60" is one second.
			for (int i = int.Parse(words[1]); i > 0; i--)
			{
				Host.Frame();
			}
			return;
		}
		// A lone word leaves target null. GameObject.Find skips inactive objects, so a hidden
		// panel such as GameOver can't be addressed.
		GameObject target = words.Length > 1 ? GameObject.Find(words[0]) : null;
		if (!target)
		{
			Console.WriteLine("Expected 'frames N' or 'OBJECT MESSAGE [VALUE]' naming an active object.");
			return;
		}
		object value = null;
		if (words.Length > 2)
		{
			// true or false, in any letter case, becomes a bool. Any other word must name an
			// active object with a Collider, as in "Controller OnTriggerExit Bird", or the line is
			// rejected.
			value = bool.TryParse(words[2], out bool flag) ? (object)flag : GameObject.Find(words[2])?.GetComponent<Collider>();
			if (value == null)
			{
				Console.WriteLine("No object named " + words[2] + " with a Collider.");
				return;
			}
		}
		// Without VALUE no argument is passed, and the receiver's parameters take their defaults.
		target.SendMessage(words[1], value);
	}

	private static GameObject Child (string name, GameObject parent, string tag = "Untagged", float x = 0)
	{
		GameObject child = new GameObject(name);
		child.tag = tag;
		child.transform.parent = parent ? parent.transform : null;
		// Set after the parent, because the parent setter keeps the world position by rewriting
		// localPosition. Setting x first would leave the child at world x instead of at the
		// parent's position plus x.
		child.transform.localPosition = new Vector3(x, 0, 0);
		return child;
	}

	/// <summary>
	/// Filled by BuildBirdScene for BirdStatus; they stay null in the shield scene.
	/// </summary>
	private static PropStateMachine stateMachine;
	private static FlappyBird bird;
	private static ScrollingScreen screens;
	private static UIGameOverGamePanel gameOver;
	private static UILabel timeLabel;

	/// <summary>
	/// The bird game's scene.
	/// </summary>
	public static void BuildBirdScene ()
	{
		// MainMenu is the first child, so PropStateMachine's Start enters it. States are matched
		// by object name, so these names are the state keys.
		stateMachine = Child("StateMachine", null).AddComponent<PropStateMachine>();
		Child("MainMenu", stateMachine.gameObject).AddComponent<UIGamePanel>();
		Child("Gameplay", stateMachine.gameObject).AddComponent<UIGamePanel>();
		gameOver = Child("GameOver", stateMachine.gameObject).AddComponent<UIGameOverGamePanel>();
		gameOver.ScoreLabel = Child("ScoreLabel", gameOver.gameObject).AddComponent<UILabel>();
		gameOver.TopScoreLabel = Child("TopScoreLabel", gameOver.gameObject).AddComponent<UILabel>();
		gameOver.NewHighScoreLabel = Child("NewHighScoreLabel", gameOver.gameObject);

		GameObject manager = Child("GameManager", null);
		manager.AddComponent<AudioSource>();
		FlappyBirdGameManager gameManager = manager.AddComponent<FlappyBirdGameManager>();
		gameManager.ScoreLabel = Child("Score", manager).AddComponent<UILabel>();
		gameManager.ScoreLabel.gameObject.AddComponent<Animation>();

		screens = Child("Screens", null).AddComponent<ScrollingScreen>();
		screens.StateMachine = stateMachine;
		// At -320 units a second and 1/60 s frames, 60 frames move the screens 320 units left.
		screens.gameObject.AddComponent<AutoMoveAndRotate>().Velocity = new Vector3(-320, 0, 0);
		for (int i = 0; i < 3; i++)
		{
			// Screen i sits at -1280 + 1280 i, giving -1280, 0 and 1280. Its Respawn is 1280
			// further right, so Screen2's Respawn is at 2560.
			GameScreen screen = Child("Screen" + i, screens.gameObject, "GameScreen", -1280 + 1280 * i).AddComponent<GameScreen>();
			screen.gameObject.AddComponent<Collider>();
			screen.Respawn = Child("Respawn", screen.gameObject, x: 1280).transform;
			screen.Grass = Child("Grass", screen.gameObject, "Grass");
			screen.Grass.AddComponent<Collider>();
			screen.Saws = Child("Saws", screen.gameObject).AddComponent<SpawnerManager>();
			for (int j = 0; j < 2; j++)
			{
				SawSpawner saw = Child("Saw", screen.Saws.gameObject, "Dangerous", 640 * j).AddComponent<SawSpawner>();
				saw.gameObject.AddComponent<Collider>();
				saw.minHeight = -2;
				saw.maxHeight = 2;
			}
		}

		FlappyBirdController controller = Child("Controller", null).AddComponent<FlappyBirdController>();
		bird = Child("Bird", null, "Player").AddComponent<FlappyBird>();
		bird.FlapForce = new Vector3(0, 30, 0);
		bird.Controller = controller;
		bird.gameObject.AddComponent<Rigidbody>();
		bird.gameObject.AddComponent<AudioSource>();
		bird.gameObject.AddComponent<Collider>();
		controller.Player = bird;
		controller.StateMachine = stateMachine;
		controller.ScrollingScreen = screens;
		controller.gameObject.AddComponent<AudioSource>();
		controller.gameObject.AddComponent<Collider>();

		Child("Recycler", null).AddComponent<Recycler>().scrollingScreen = screens;
		Child("Social", null).AddComponent<SocialManager>();
		timeLabel = Child("Time", null).AddComponent<UILabel>();
		timeLabel.gameObject.AddComponent<TimeLabel>();
		// The tests send TriggerActions to this object and then find the machine in MainMenu.
		ActionChangeState retry = Child("Retry", null).AddComponent<ActionChangeState>();
		retry.gameObject.AddComponent<Trigger>();
		retry.Key = "MainMenu";
		retry.Target = stateMachine.gameObject;
	}

	/// <summary>
	/// The shield game's scene.
	/// </summary>
	public static void BuildShieldScene ()
	{
		Child("Player", null).AddComponent<Shield>().transform.localPosition = new Vector3(6, 8, 0);
		Child("GameManager", null).AddComponent<GameManager>();
		Bullet bullet = Child("Bullet", null).AddComponent<Bullet>();
		bullet.TimeToLive = 2;
		// Keys (0,0) and (1,1) with tangents of 1 make the curve a straight line: at 0.5 it gives
		// 0.125 + 0.5 - 0.125 = 0.5, and past 1 it holds 1.
		bullet.MovementCurve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));
		// Like a prefab, the original stays out of play: only its copies fly.
		bullet.gameObject.SetActive(false);
		ActionInstantiate gun = Child("Gun", null).AddComponent<ActionInstantiate>();
		gun.gameObject.AddComponent<Trigger>();
		gun.Target = bullet.gameObject;
		gun.Parent = gun.gameObject;
	}

	private static string BirdStatus ()
	{
		string status = stateMachine.CurrentState.name + " | bird y " + bird.transform.position.y.ToString("0.00")
			+ " speed " + bird.rigidbody.velocity.y.ToString("0.00") + " tilt " + bird.transform.eulerAngles.z.ToString("0.0")
			+ " | score " + FlappyBirdGameManager.Instance.ScoreLabel.text + " | screens"
			+ string.Concat(screens.GameScreens.Select(s => " " + s.name + " " + s.transform.position.x.ToString("0") + (s.SawsActive ? " saws" : "")));
		// activeSelf is the panel's own flag, which ChangeState turns off whenever another state
		// is entered.
		if (gameOver.gameObject.activeSelf)
		{
			status += " | game over " + gameOver.ScoreLabel.text + " top " + gameOver.TopScoreLabel.text + (gameOver.NewHighScoreLabel.activeSelf ? " new best" : "");
		}
		// The time label's text has a line break, which is replaced to keep the status on one
		// line.
		return status + " | time " + timeLabel.text.Replace("\n", " ");
	}

	private static string ShieldStatus ()
	{
		// Only Bullets under the Gun object are listed, and positions print with two decimals
		// through Vector3.ToString.
		return "bullets:" + string.Concat(GameObject.Find("Gun").GetComponentsInChildren<Bullet>().Select(b => " " + b.transform.position + " distance " + b.CurrentDistanceToPlayer.ToString("0.00") + ";"));
	}
}
