using UnityEngine;

public class TimeLabel : MonoBehaviour {

	protected UILabel label;

	protected float TimeElapsed;

	// Use this for initialization
	void Start () {
		label = GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// Uses real time since startup, so it keeps counting when timeScale is zero.
		label.text = Time.realtimeSinceStartup + "\ntime";
	}
}
