using UnityEngine;

/// <summary>
/// A state machine whose states are the UIGamePanels under it, each named for its state.
/// </summary>
public class PropStateMachine : MonoBehaviour
{
	/// <summary>
	/// The current state's panel.
	/// </summary>
	public UIGamePanel CurrentState
	{
		get;
		private set;
	}

	/// <summary>
	/// Enters the first state.
	/// </summary>
	private void Start ()
	{
		ChangeState(transform.GetChild(0).name);
	}

	/// <summary>
	/// Hides the other states and shows the one named key.
	/// </summary>
	/// <param name="key"></param>
	public void ChangeState (string key)
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			UIGamePanel state = transform.GetChild(i).GetComponent<UIGamePanel>();
			if (state.name == key)
			{
				CurrentState = state;
				state.Show();
			}
			else
			{
				state.gameObject.SetActive(false);
			}
		}
	}
}
