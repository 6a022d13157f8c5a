/*
 * Extension helpers for transforms, game objects, strings and lists: attaching with an optional
 * local reset, depth-first name search, camel-case splitting, and moving a list item.
 */
using UnityEngine;
using System.Text.RegularExpressions;
using System.Collections.Generic;

public static class ObjectExtensions
{
	/// <summary>
	/// Sets local position and rotation to zero and scale to one, so a newly attached child sits
	/// exactly on its parent.
	/// </summary>
	public static void Reset(this Transform transform)
	{
		transform.localPosition = Vector3.zero;
		transform.localEulerAngles = Vector3.zero;
		transform.localScale = Vector3.one;
	}
	
	public static void SetParent(this Transform transform, Transform parent, bool reset = true)
	{
		transform.parent = parent;
		if (reset)
		{
			Reset(transform);
		}
	}
	
	public static void AddChild(this GameObject gameObject, GameObject child, bool reset = true)
	{
		child.transform.parent = gameObject.transform;
		if (reset)
		{
			Reset(child.transform);
		}
	}
	
	/// <summary>
	/// Checks the node itself first, then each child in order, recursively; it returns the first
	/// match or null.
	/// </summary>
	public static Transform Search (this Transform target, string name)
	{
		if (target.name == name) return target;
		
		for (int i = 0; i < target.childCount; ++i)
		{
			var found = Search(target.GetChild(i), name);
			if(found != null) 
				return found;
		}
		
		return null;
	}
	
	public static string SplitCamelCase(this string str)
    {
        // The inner pass splits before a capital that starts a word after capitals, and the outer
        // pass splits lowercase from what follows; "GameOverPanel" becomes "Game Over Panel".
        return Regex.Replace(
            Regex.Replace(
                str,
                @"(\P{Ll})(\P{Ll}\p{Ll})",
                "$1 $2"
            ),
            @"(\p{Ll})(\P{Ll})",
            "$1 $2"
        );
    }
	
	/// <summary>
	/// Move an item from oldIndex to newIndex, shifting the other members accordingly.
	/// </summary>
	/// <param name="list"></param>
	/// <param name="oldIndex"></param>
	/// <param name="newIndex"></param>
	public static void Shift<T>(this List<T> list, int oldIndex = 0, int newIndex = -1)
	{
		// Count-1 is taken before removal, so after RemoveAt it equals the new count and Insert
		// appends; by default the first item moves to the end.
		if (newIndex < 0)
		{
			newIndex = list.Count - 1;
		}
		T item = list[oldIndex];
 
		list.RemoveAt(oldIndex);
		list.Insert(newIndex, item);
	}
}
