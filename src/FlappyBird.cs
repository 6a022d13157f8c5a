using UnityEngine;

public class FlappyBird : MonoBehaviour
{
	public Vector3 FlapForce;
	public float RotateFactor = 1.0f;
	public AudioClip FlapSound;
	public AudioClip HitSound;
	public AudioClip KilledSound;
	protected bool started = false;
	protected Vector3 initialPos;
	public FlappyBirdController Controller;

	protected bool dead = false;
	
	public Vector3 Gravity = new Vector3(0, -1, 0);
	
	public float GravityScale = 0.25f;
	
	/// <summary>
	/// Setup the component.
	/// </summary>
	private void Start()
	{
		// Gravity stays off until the first Flap, so the bird hovers in place at the start.
		rigidbody.useGravity = false;
		// This sets the global Physics.gravity, which affects every rigidbody in the scene.
		Physics.gravity = Gravity;
		initialPos = transform.position;
	}
	
	/// <summary>
	/// Rotates the bird depending on its rigidbody propeties
	/// </summary>
	private void FixedUpdate()
	{
		// With RotateFactor 1, a vertical speed of 0.5 tilts the bird 45 degrees. Any speed of
		// RotateFactor or more pins the tilt at ±90.
		float angle = Mathf.Clamp((rigidbody.velocity.y / RotateFactor) * 90, -90, 90);
		transform.eulerAngles = new Vector3(0, 0, angle);
	}
	
	/// <summary>
	/// Makes the bird flap, starting the game on the first flap.
	/// </summary>
	public void Flap()
	{
		if (!started)
		{
			rigidbody.useGravity = true;
			started = true;
		}
		// Velocity is zeroed first so every flap gives the same lift however fast the bird was
		// falling.
		rigidbody.velocity = Vector3.zero;
		rigidbody.AddForce(FlapForce);
	}

	/// <summary>
	/// Handle Trigger events.
	/// </summary>
	/// <param name="other"></param>
	private void OnTriggerEnter(Collider other)
	{
		// Contacts before the first flap are ignored.
		if (!started)
			return;
		Debug.Log("Hit: " + other.name);
		
		if (other.tag != "Grass" && other.tag != "Dangerous")
			return;
		
		if (other.tag == "Grass")
		{
			// On grass the bird stops where it lands. A hazard leaves it falling under gravity.
			rigidbody.useGravity = false;
			rigidbody.velocity = Vector3.zero;
		}
		
		Die();
	}

	/// <summary>
	/// Resets the object to original location to allow to restart the game.
	/// </summary>
	public void Reset()
	{
		rigidbody.velocity = Vector3.zero;
		rigidbody.useGravity = false;
		started = false;
		dead = false;

		// Returns the bird to the position captured in Start.
		transform.position = initialPos;

		// Restarting also resets the scrolling screens and the score.
		Controller.ScrollingScreen.Reset();
		Singleton<FlappyBirdGameManager>.Instance.Reset();
	}

	/// <summary>
	/// Kill this bird, and send the game back to defaults.
	/// </summary>
	private void Die()
	{
		// Guards against a second hit repeating the game-over change and the sound.
		if (dead) return;
		Controller.ScrollingScreen.ActivateMover(false);
		Controller.StateMachine.ChangeState("GameOver");
		dead = true;
		audio.Play ();		
	}
}
