using UnityEngine;

/// <summary>
/// Game manager keeps track of certain game objects. See "Init" for more information.
/// </summary>
public class GameManager : Singleton<GameManager> {

	/// <summary>
	/// Use this to reference the Player from external classes. It may be useful.
	/// </summary>
	public Shield Player;

	/// <summary>
	/// Designed to be used as a static call to GameManager.ThePlayer, so we can more directly reference the player.
	/// </summary>
	/// <value>The player.</value>
	public static Shield ThePlayer
	{
		get 
		{
			// Player is filled in during Start, so reading this earlier may give null unless it
			// was assigned in the inspector.
			return Instance.Player;
		}
	}

	/// <summary>
	/// Inits the GameManager, referencing key GameObjects via their "tags" or names.
	/// </summary>
	private void Init()
	{
		Application.targetFrameRate = 60;
		try {
			if (!Player)
			{
				// A missing "Player" object throws and is rethrown as a UnityException. An object
				// found without the component just leaves Player null.
				Player = GameObject.Find("Player").GetComponent<Shield>();
			}
		}
		catch (System.NullReferenceException e) 
		{
			throw new UnityException("GameManager could not locate object: " + e.Message);
		}
	}
	
	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Start ()
	{
		Init();
	}

	/// <summary>
	/// Update is called once per Unity tick.
	/// </summary>
	private void Update ()
	{

	}
}
