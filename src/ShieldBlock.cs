using UnityEngine;

public class ShieldBlock : MonoBehaviour {
	
	/// <summary>
	/// Use this for initialization
	/// </summary>
	private void Start ()
	{
	
	}
	
	/// <summary>
	/// Update is called once per frame
	/// </summary>
	private void Update ()
	{
	
	}

	/// <summary>
	/// Handle On Trigger Entry Event.
	/// </summary>
	/// <param name="other"></param>
	private void OnTriggerEnter(Collider other) {
	}
}
