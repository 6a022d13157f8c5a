using UnityEngine;

public class Bullet : MonoBehaviour {

	public float TimeToLive = 3f;

	protected float lifeTime = 0.0f;

	protected Vector3 startPos = Vector3.zero;
	
	public AnimationCurve MovementCurve;

	
	protected float Distance;
	
	/// <summary>
	/// It's a hack, because we need to access the "player" directly.
	/// </summary>
	/// <value>The player.</value>
	protected Shield player
	{
		get 
		{
			return GameManager.ThePlayer;
		}
	}

	/// <summary>
	/// Queries the distance vector, which we'll use in OnCollisionEnter to determine direction of entrance.
	/// </summary>
	/// <value>The distance vector.</value>
	public Vector3 DirectionVector 
	{
		get 
		{
			// Recomputed every frame from the fixed start to the player's current position, so the
			// path bends toward the player.
			return (player.transform.position - startPos).normalized;
		}
	}

	/// <summary>
	/// Queries the current distance from the player.
	/// </summary>
	/// <value>The distance to player.</value>
	public float CurrentDistanceToPlayer
	{
		get 
		{
			return (player.transform.position - transform.position).magnitude;
		}
	}

	// Use this for initialization
	protected virtual void Start ()
	{
		startPos = transform.position;
		// The travel length is fixed here, so later player movement changes the direction but not
		// the distance.
		Distance = (player.transform.position - startPos).magnitude;
	}

	/// <summary>
	/// Update is called once per frame.
	/// </summary>
	protected virtual void Update () 
	{
		lifeTime += Time.deltaTime;
		
		Move ();
	}

	/// <summary>
	/// Use the AnimationCurve to produce an interesting Perlin-like interpolation.
	/// </summary>
	protected virtual void Move() 
	{
		// Samples the curve from 0 at spawn to 1 at TimeToLive. For example, at 1.5s of a 3s
		// TimeToLive it samples 0.5, and a curve value of 1 puts the bullet a full Distance away.
		float percent = MovementCurve.Evaluate(lifeTime / TimeToLive);
		transform.position = startPos + DirectionVector * percent * Distance;
	}


}
