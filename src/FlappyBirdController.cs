using UnityEngine;

public class FlappyBirdController : MonoBehaviour {

	public FlappyBird	Player;
	public PropStateMachine StateMachine;
	public ScrollingScreen ScrollingScreen;

	public bool canFlap = true;

	// Use this for initialization
	void Start () {
		if (!Player)
		{
			Player = GameObject.FindWithTag("Player").GetComponent<FlappyBird>();
		}
	}
	
	/// <summary>
	/// [Callback] This method is called when a mouse click is triggered.
	/// </summary>
	/// <param name="down"></param>
	private void OnPress (bool down)
	{
		// We only care when the mouse button is pressed, not released.
		if (!down) return;
		// canFlap follows the bird entering and leaving this object's trigger, so taps are ignored
		// while the bird is outside it.
		if (!canFlap)
			return;
		Player.Flap();
		audio.Play();
		
		// On the main menu, the first tap both flaps and switches to Gameplay.
		if (StateMachine.CurrentState.name == "MainMenu")
		{
			StateMachine.ChangeState("Gameplay");
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		// Matches by object name, not tag.
		if (other.name != "Bird")
			return;
		canFlap = true;
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.name != "Bird")
			return;
		canFlap = false;
	}
}
