/*
 * Tests the shield scene, the trigger and action system, and the object extension helpers, each
 * starting from the empty scene the base class leaves. Scenes are built either by Program or by
 * hand, driven by stepping frames or by calling TriggerActions, and checked through label text,
 * positions and parents.
 */
using System.Collections.Generic;
using InteractionSystem.Actions;
using InteractionSystem.Triggers;
using UnityEngine;
using Xunit;

public class ShieldAndInteractionTests : SceneTest
{
	[Fact]
	public void GameManagerFindsThePlayersShield()
	{
		Program.BuildShieldScene();
		Frames(1);
		Assert.Same(Get<Shield>("Player"), GameManager.ThePlayer);
	}

	[Fact]
	public void GameManagerWithoutAPlayerThrows()
	{
		new GameObject("GameManager").AddComponent<GameManager>();
		// The failure shows up in the first frame, not when the GameManager component is added.
		Assert.Throws<UnityException>(() => Host.Frame());
	}

	[Fact]
	public void BulletFliesAtThePlayerAlongItsCurve()
	{
		Program.BuildShieldScene();
		Frames(1);
		Send("Gun", "TriggerActions");
		Frames(60);
		Transform bullet = GameObject.Find("Bullet(Clone)").transform;
		Assert.Equal(3, bullet.position.x, 3);
		Assert.Equal(4, bullet.position.y, 3);
		// After 60 frames the bullet is at (3, 4); once the player moves, one more frame puts it
		// at x 0 and y 10 * 61 / 120, about 5.083.
		GameObject.Find("Player").transform.position = new Vector3(0, 20, 0);
		Frames(1);
		Assert.Equal(0, bullet.position.x, 3);
		Assert.Equal(10 * 61 / 120f, bullet.position.y, 3);
	}

	/// <summary>
	/// Written by MakeTrigger and read by the tests that call it.
	/// </summary>
	private static UILabel label;

	/// <summary>
	/// Adds one ActionChangeLabel per delay, in order, each writing "action" plus its index to a
	/// fresh Label, then runs a frame before attaching the Trigger.
	/// </summary>
	private static Trigger MakeTrigger(params float[] delays)
	{
		label = new GameObject("Label").AddComponent<UILabel>();
		GameObject owner = new GameObject("Trigger");
		for (int i = 0; i < delays.Length; i++)
		{
			ActionChangeLabel action = owner.AddComponent<ActionChangeLabel>();
			action.Text = "action" + i;
			action.Delay = delays[i];
			action.Target = label.gameObject;
		}
		Frames(1);
		return owner.AddComponent<Trigger>();
	}

	[Fact]
	public void TriggerRunsItsActions()
	{
		MakeTrigger(0).TriggerActions();
		Assert.Equal("action0", label.text);
	}

	[Fact]
	public void TriggerFiltersAndCountsOnlyPassingRuns()
	{
		Trigger trigger = MakeTrigger(0);
		GameObject tagged = new GameObject("Tagged");
		tagged.tag = "Player";
		trigger.TagFilter = "Player";
		trigger.AllowedCount = 1;
		// Neither an untagged object nor a call with no object passes the tag filter.
		trigger.TriggerActions(label.gameObject);
		trigger.TriggerActions();
		Assert.Null(label.text);
		trigger.TargetFilter = label.gameObject;
		trigger.TriggerActions(tagged);
		Assert.Null(label.text);
		// With TargetFilter set, the label object passes though the tagged one does not; the
		// refused calls did not use up the single allowed run, and the next call does nothing.
		trigger.TriggerActions(label.gameObject);
		Assert.Equal("action0", label.text);
		label.text = null;
		trigger.TriggerActions(label.gameObject);
		Assert.Null(label.text);
	}

	[Fact]
	public void DelayedActionHoldsBackTheNextUnlessItDoesNotWait()
	{
		Trigger trigger = MakeTrigger(1, 0);
		trigger.TriggerActions();
		// The undelayed second action waits out the first action's delay of 1, so nothing is
		// written by 30 frames and action1 is written by 70.
		Frames(30);
		Assert.Null(label.text);
		Frames(40);
		Assert.Equal("action1", label.text);
		// GetComponent returns the first action; once it no longer holds back the rest, action1 is
		// written at once and action0 only after its delay.
		trigger.GetComponent<Action>().WaitForActionToFinish = false;
		label.text = null;
		trigger.TriggerActions();
		Assert.Equal("action1", label.text);
		label.text = null;
		Frames(70);
		Assert.Equal("action0", label.text);
	}

	[Fact]
	public void ActionsChangeStateLabelAndClone()
	{
		BirdScene();
		GameObject owner = new GameObject("Actions");
		ActionChangeState change = owner.AddComponent<ActionChangeState>();
		change.Key = "Gameplay";
		change.Target = GameObject.Find("StateMachine");
		ActionChangeLabel text = owner.AddComponent<ActionChangeLabel>();
		text.Text = "hello";
		text.Target = GameObject.Find("Time");
		GameObject template = new GameObject("Template");
		template.AddComponent<UILabel>().text = "copied";
		new GameObject("Part").transform.parent = template.transform;
		GameObject parent = new GameObject("Parent");
		parent.transform.position = new Vector3(5, 0, 0);
		ActionInstantiate clone = owner.AddComponent<ActionInstantiate>();
		clone.Target = template;
		clone.Parent = parent;
		owner.AddComponent<Trigger>().TriggerActions();
		Assert.Equal("Gameplay", State);
		Assert.Equal("hello", Get<UILabel>("Time").text);
		Transform copy = GameObject.Find("Template(Clone)").transform;
		// The clone sits under Parent at Parent's position, with its own copy of the label and the
		// Part child.
		Assert.Same(parent.transform, copy.parent);
		Assert.Equal(parent.transform.position, copy.position);
		Assert.Equal("copied", copy.GetComponent<UILabel>().text);
		Assert.NotSame(template.GetComponent<UILabel>(), copy.GetComponent<UILabel>());
		Assert.Equal("Part", copy.GetChild(0).name);
	}

	[Fact]
	public void ObjectExtensionsHelpers()
	{
		Transform root = new GameObject("Root").transform;
		root.position = new Vector3(1, 2, 3);
		GameObject child = new GameObject("Child");
		child.transform.localScale = new Vector3(2, 2, 2);
		child.transform.localEulerAngles = new Vector3(0, 0, 45);
		root.gameObject.AddChild(child);
		Assert.Same(root, child.transform.parent);
		Assert.Equal(root.position, child.transform.position);
		Assert.Equal(Vector3.one, child.transform.localScale);
		Assert.Equal(Vector3.zero, child.transform.localEulerAngles);
		Transform leaf = new GameObject("Leaf").transform;
		leaf.position = new Vector3(4, 4, 4);
		// Passing false keeps the leaf's world position; the one-argument form below zeroes its
		// local position.
		leaf.SetParent(child.transform, false);
		Assert.Equal(new Vector3(4, 4, 4), leaf.position);
		leaf.SetParent(root);
		Assert.Equal(Vector3.zero, leaf.localPosition);
		Assert.Same(root, root.Search("Root"));
		Assert.Same(leaf, root.Search("Leaf"));
		Assert.Null(root.Search("None"));
		Assert.Equal("HTML Parser", "HTMLParser".SplitCamelCase());
		Assert.Equal("my Var Name", "myVarName".SplitCamelCase());
		List<string> list = new List<string> { "A", "B", "C" };
		// Shift() moves the first item to the end; Shift(2, 0) then turns B, C, A back into A, B,
		// C.
		list.Shift();
		Assert.Equal(new[] { "B", "C", "A" }, list);
		list.Shift(2, 0);
		Assert.Equal(new[] { "A", "B", "C" }, list);
	}
}
