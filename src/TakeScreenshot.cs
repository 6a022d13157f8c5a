/*
 * Declares a singleton component type with no members of its own.
 */
using UnityEngine;

public class TakeScreenshot : Singleton<TakeScreenshot>
{
}
