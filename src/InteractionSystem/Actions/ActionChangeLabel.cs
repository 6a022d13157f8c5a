using UnityEngine;
using InteractionSystem.Actions;

namespace InteractionSystem.Actions
{
	/// <summary>
	/// Let us change a UILabel's text. Just a FSM convenience function.
	/// </summary>
	public class ActionChangeLabel : Action 
	{
		/// <summary>
		/// String to set.
		/// </summary>
		public string Text;

		/// <summary>
		/// Queries the UILabel in order to set its text.
		/// </summary>
		/// <value>The label.</value>
		private UILabel label
		{
			get 
			{
				// Looked up on each access, so Target must carry a UILabel when the action runs.
				// The go argument is not used.
				return Target.GetComponent<UILabel>();
			}
		}

		/// <summary>
		/// Sets the label's text.
		/// </summary>
		/// <param name="go"></param>
		protected override void DoActionImpl (GameObject go)
		{
			label.text = Text;
		}
	}
}
