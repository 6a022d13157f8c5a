/*
 * Shows a panel by activating its game object; subclasses extend Show.
 */
using UnityEngine;

public class UIGamePanel : MonoBehaviour {

	public virtual void Show ()
	{
		gameObject.SetActive(true);
	}
}
