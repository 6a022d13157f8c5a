using UnityEngine;
using System.Collections;
using InteractionSystem.Actions;

/// <summary>
/// Frame for Action behaviors.
/// </summary>
namespace InteractionSystem.Actions
{
	/// <summary>
	/// Awake also runs in the editor, so Target is filled in and gizmo lines show without entering
	/// play mode.
	/// </summary>
	[ExecuteInEditMode]
	public class Action : MonoBehaviour {

		/// <summary>
		/// The amount of time before the action will trigger.
		/// </summary>
		public float Delay;
		
		/// <summary>
		/// The weight of this action, in the case of conditionals.
		/// !! NOT IMPLEMENTED !!
		/// </summary>
		public int Weight;
		
		/// <summary>
		/// The target game object to trigger the behavior on.
		/// Defaults to game object.
		/// </summary>
		public GameObject Target;
		
		/// <summary>
		/// Whether or not to wait for the action to finish executing before progressing,
		/// in cases of sequence and pause.
		/// </summary>
		public bool WaitForActionToFinish = true;



#region Properties
		
		/// <summary>
		/// The time an action will take to complete, before progressing. This can be specific for each action type.
		/// </summary>
		/// <value>The time to complete.</value>
		protected virtual float TimeToComplete
		{
			get 
			{
				return 0.0f;				
			}
		}
		
		/// <summary>
		/// The total time to complete.
		/// This includes the delay if WaitForActionToFinish is true.
		/// </summary>
		/// <value>The total time to complete.</value>
		public float TotalTimeToComplete
		{
			get 
			{
				// Delay 2 with TimeToComplete 0 gives 2. When WaitForActionToFinish is false this
				// is 0 regardless of Delay, so a sequence moves on at once.
				return WaitForActionToFinish ? Delay + TimeToComplete : 0.0f;
			}
		}
		
		
		/// <summary>
		/// Gets a value indicating whether this action is instant.
		/// </summary>
		/// <value><c>true</c> if this instance is instant; otherwise, <c>false</c>.</value>
		public bool IsInstant
		{
			get
			{
				// A zero or negative total counts as instant.
				return TotalTimeToComplete <= 0.0f;	
			}
		}
		
#endregion

		
		/// <summary>
		/// Awake this instance.
		/// </summary>
		void Awake ()
		{
			if (Target == null)
			{
				Target = this.gameObject;
			}
		}
		
		/// <summary>
		/// Executes the action. This is a coroutine wrapper that handles things like time to complete and delay.
		/// </summary>
		/// <param name='go'>
		/// Go.
		/// </param>
		public void Execute(GameObject go = null) // Expose this as the only Execute function so we can disable editing it later.
		{
			// The coroutine belongs to this component, so deactivating or destroying its
			// GameObject cancels a pending delayed action.
			StartCoroutine(DoAction(go));
		}
		
		/// <summary>
		/// Does the action. Don't edit this unless there's a bug. All subclasses will inherit this behavior.
		/// </summary>
		/// <param name='go'>
		/// Go.
		/// </param>
		private IEnumerator DoAction(GameObject go = null)
		{
			// With no Delay, the action runs inside the Execute call itself.
			if (Delay > 0.0f)
			{
				Debug.Log ("Executing " + this.GetType().ToString() + " in " + Delay + " seconds.");
				yield return new WaitForSeconds(Delay);
			}
			
			DoActionImpl(go);
			
			Debug.Log (this.GetType().ToString() + " executed.");
		}
		
		/// <summary>
		/// SUBCLASS THIS! Use this function when subclassing for your own actions.
		/// </summary>
		/// <param name='go'>
		/// Go.
		/// </param>
		protected virtual void DoActionImpl(GameObject go = null)
		{
		}
		
		protected virtual void OnDrawGizmos()
		{
			// No line is drawn when the action targets its own object.
			if (Target == this.gameObject)
			{
				return;
			}
			
			Gizmos.DrawLine(this.gameObject.transform.position, Target.transform.position);
		}
	}
}
