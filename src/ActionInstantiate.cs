using UnityEngine;
using InteractionSystem.Actions;

/// <summary>
/// This action will clone a GameObject, and, if attached, assign it as a child to a GameObject.
/// </summary>
public class ActionInstantiate : Action
{
    public GameObject Parent;

    protected override void DoActionImpl(GameObject go)
    {
        GameObject clone = Instantiate(Target) as GameObject;
        if (Parent)
        {
            // AddChild also resets the clone's local position, rotation and scale under Parent.
            Parent.AddChild(clone);
        }
    }
}
