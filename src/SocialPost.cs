/*
 * Running it via Execute only applies the base delay and logging.
 */
using InteractionSystem.Actions;
using UnityEngine;

public class SocialPost : Action
{
	void Start()
	{
	}

	protected override void DoActionImpl (GameObject go)
	{
	}
}
