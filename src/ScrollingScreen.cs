using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Scrolling screens; manage the game screens that are scrolling by.
/// </summary>
public class ScrollingScreen : MonoBehaviour {
	
	public List<GameScreen> GameScreens;
	public PropStateMachine StateMachine;
	
	public AutoMoveAndRotate Mover;

	/// <summary>
	/// Activates the move. This is a hack to halt the screen manager from moving for funsies.
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	protected bool MoverActive
	{
		get
		{
			return Mover.enabled;
		}
		set 
		{
			Mover.enabled = value;
		}
	}

	public void ActivateMover (bool active = true)
	{
		MoverActive = active;
	}

	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Start ()
	{
		if (!Mover)
		{
			Mover = GetComponent<AutoMoveAndRotate>();
		}

		// Falls back to the children's hierarchy order, which then becomes the scrolling order.
		if (GameScreens == null || GameScreens.Count < 1)
		{
			GameScreens = GetComponentsInChildren<GameScreen>().ToList();
		}

		// Saws start hidden and are switched on one screen at a time as screens recycle during
		// Gameplay.
		ActivateSaws(false);
	}

	/// <summary>
	/// Activates all saws on all game screens.
	/// </summary>
	/// <param name="active">If set to <c>true</c> active.</param>
	protected void ActivateSaws (bool active = true)
	{
		foreach (GameScreen screen in GameScreens)
		{
			screen.SawsActive = active;
		}
	}

	/// <summary>
	/// Reset this instance, putting the game back into sorts.
	/// </summary>
	public void Reset()
	{
		transform.localPosition = Vector3.zero;
		for (int i = 0; i < GameScreens.Count; i++)
		{
			GameScreen screen = GameScreens[i];
			// Screens sit 1280 units apart, starting one screen to the left: i=0 at -1280, i=1 at
			// 0, i=2 at 1280.
			screen.transform.localPosition = new Vector3(-1280 + 1280 * i, 0, 0);
		}
		ActivateMover(true);
		ActivateSaws(false);
	}

	/// <summary>
	/// Recycle a screen.
	/// </summary>
	public void Recycle ()
	{
		Debug.Log ("Recyling game screen!");

		GameScreens.First().transform.position = GameScreens.Last().Respawn.position;
		// Saws are enabled only in Gameplay. Once on, they stay on until Reset.
		if (StateMachine.CurrentState.name == "Gameplay" && !GameScreens.First().SawsActive)
			GameScreens.First().SawsActive = true;

		GameScreens.First().JuggleSaws();
		// Moves the repositioned screen to the back so First is again the leftmost screen.
		GameScreens.Shift();
	}
}
