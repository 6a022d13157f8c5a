using UnityEngine;

namespace InteractionSystem.Conditions
{
	/// <summary>
	/// The component type of a trigger's conditions.
	/// </summary>
	public class Condition : MonoBehaviour
	{
	}
}
