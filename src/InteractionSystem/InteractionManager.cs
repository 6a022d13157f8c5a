using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using InteractionSystem.Actions;

namespace InteractionSystem
{
	/// <summary>
	/// Runs a trigger's actions in sequence.
	/// </summary>
	public static class InteractionManager
	{
		/// <summary>
		/// Runs the actions in their order; the next one starts after the previous one's TotalTimeToComplete.
		/// </summary>
		/// <param name="actions"></param>
		/// <param name="go"></param>
		public static void Run (List<Action> actions, GameObject go)
		{
			if (actions.Count > 0)
			{
				// The sequence runs as a coroutine of the first action.
				actions[0].StartCoroutine(RunInOrder(actions, go));
			}
		}

		private static IEnumerator RunInOrder (List<Action> actions, GameObject go)
		{
			foreach (Action action in actions)
			{
				action.Execute(go);
				if (!action.IsInstant)
				{
					yield return new WaitForSeconds(action.TotalTimeToComplete);
				}
			}
		}
	}
}
