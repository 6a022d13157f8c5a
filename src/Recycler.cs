using UnityEngine;

/// <summary>
/// The recycler recycles a game screen when the trigger they interact with is touched.
/// 
/// This is a sort of "infinity" mechanic -- handling game screens off of and onto the screen to constantly keep
/// the game rolling. We don't need to preserve all game screeness, but we only need a few off screen, off to the left, and a few queued
/// up off of the right for the player to see.
/// 
/// Therefore, whenever a trigger is touched -- such as the left one -- we will return a game screen to the "looped" off right to deal with.
/// </summary>
public class Recycler : MonoBehaviour {

	public ScrollingScreen scrollingScreen;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Start () {
	
	}
	
	/// <summary>
	/// Update is called once per frame
	/// </summary>
	private void Update () {
	
	}

	/// <summary>
	/// Handle the trigger box that will recycle a screen when touched.
	/// </summary>
	/// <param name="other"></param>
	private void OnTriggerEnter(Collider other)
	{
		// Any screen touching the trigger recycles the front of the list, so the list order must
		// match the left-to-right order of the screens.
		if (other.tag == "GameScreen")
		{
			// The ScrollingScreen holds all the screens, so get it and tell it to handle itself
			scrollingScreen.Recycle();
		}
	}
}
