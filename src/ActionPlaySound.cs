using UnityEngine;
using InteractionSystem.Actions;

public class ActionPlaySound : MonoBehaviour {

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
}
