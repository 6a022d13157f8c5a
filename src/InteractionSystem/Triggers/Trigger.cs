/*
 * Checks an incoming GameObject against an optional target or tag filter, caps how often it fires,
 * then passes all Action components on this object to InteractionManager.Run.
 */
using System.Linq;
using InteractionSystem.Actions;
using InteractionSystem.Conditions;
using UnityEngine;

namespace InteractionSystem.Triggers {
  public class Trigger : MonoBehaviour {

    public string TagFilter;
    public GameObject TargetFilter;
    /// <summary>
    /// Zero or negative means no limit.
    /// </summary>
    public int AllowedCount;

    protected int Count;

    protected System.Collections.Generic.List<Action> actions {
      // Rebuilt on each access, so Actions added or removed at runtime are picked up.
      get { return GetComponents<Action>().ToList(); }
    }
    
    protected System.Collections.Generic.List<Condition> conditions {
      get { return GetComponents<Condition>().ToList(); }
    }
    
    public void TriggerActions(GameObject go = null) {
      // A set TargetFilter overrides TagFilter; with only a tag filter, a null go is rejected.
      if (TargetFilter) { // need to be executed with specific target
        if (go != TargetFilter) return;
      }
      else if (!string.IsNullOrEmpty(TagFilter) && (go == null || go.tag != TagFilter)) return; // need to be executed with specific tag
      
      // With AllowedCount 2, the third call returns because Count is already 2.
      if (AllowedCount > 0 && Count >= AllowedCount) return;
      DoActions(go);
      // Filtered calls never reach here, so they don't count toward the limit.
      Count++;
    }
    
    private void DoActions(GameObject go = null) {
      InteractionManager.Run(actions, go);
    }
  }
}
