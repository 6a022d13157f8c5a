/*
 * Test base class: the constructor clears Host's scene and points Console output at Log, and the
 * helpers build the bird scene, step frames, find objects by name and send them messages.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, with the code's log captured.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter Log = new StringWriter();

	protected SceneTest()
	{
		Host.Clear();
		Console.SetOut(Log);
	}

	protected static void BirdScene()
	{
		Program.BuildBirdScene();
		Host.Frame();
	}

	protected static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Host.Frame();
		}
	}

	protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

	protected static void Send(string name, string message, object value = null) => GameObject.Find(name).SendMessage(message, value);

	/// <summary>
	/// Passes the other object's Collider as the message argument, which is what OnTriggerEnter
	/// handlers take.
	/// </summary>
	protected static void Hit(string target, string other) => Send(target, "OnTriggerEnter", Get<Collider>(other));

	protected static string State => Get<PropStateMachine>("StateMachine").CurrentState.name;
}
