using UnityEngine;

/// <summary>
/// Game screens are the obstacles, encounters, etc., that we present to the players.
/// </summary>
public class GameScreen : MonoBehaviour
{
	
	public GameObject	Grass;
	/// <summary>
	/// Recycle moves the front screen to the last screen's Respawn point, so this marks where the
	/// next screen attaches.
	/// </summary>
	public Transform	Respawn;
	public SpawnerManager Saws;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Start ()
	{
	
	}

	/// <summary>
	/// Toggles the saws on the game screen.
	/// </summary>
	/// <value><c>true</c> if saws active; otherwise, <c>false</c>.</value>
	public bool SawsActive
	{
		get
		{
			// activeSelf reads the saws' own flag, so it stays true even while a parent is hidden.
			return Saws.gameObject.activeSelf;
		}
		set 
		{
			Saws.gameObject.SetActive(value);
		}
	}

	/// <summary>
	/// Juggles the saws' heights, randomizing them by a set amount.
	/// </summary>
	public void JuggleSaws ()
	{
		if (Saws)
		{
			Saws.JuggleAll();
		}
	}
}
