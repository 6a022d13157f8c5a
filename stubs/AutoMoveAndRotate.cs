// Stand-in for the AutoMoveAndRotate asset: moves and turns its transform at a steady rate.
using UnityEngine;

public class AutoMoveAndRotate : MonoBehaviour
{
	/// <summary>
	/// Units per second.
	/// </summary>
	public Vector3 Velocity;

	/// <summary>
	/// Degrees per second.
	/// </summary>
	public Vector3 AngularVelocity;

	private void Update()
	{
		transform.localPosition = transform.localPosition + Velocity * Time.deltaTime;
		transform.localEulerAngles = transform.localEulerAngles + AngularVelocity * Time.deltaTime;
	}
}
