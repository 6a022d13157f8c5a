using UnityEngine;
using InteractionSystem.Actions;

namespace InteractionSystem.Actions
{
	/// <summary>
	/// Let us change a PropStateMachine using the FSM. Just a convenience function.
	/// </summary>
	public class ActionChangeState : Action {
		
		/// <summary>
		/// Determines which state to set the State Machine to.
		/// </summary>
		public string Key;

		/// <summary>
		/// Queries the PropStateMachine to set its state.
		/// </summary>
		/// <value>The state machine.</value>
		public PropStateMachine stateMachine
		{
			get 
			{
				// Resolved from Target on each access, and the go argument is ignored.
				return Target.GetComponent<PropStateMachine>();
			}
		}
		
		/// <summary>
		/// Sets the State Machine's Current State.
		/// </summary>
		/// <param name="go"></param>
		protected override void DoActionImpl (GameObject go)
		{
			stateMachine.ChangeState(Key);
		}
	}
}
