using UnityEngine;

/// <summary>
/// Base for a component that the scene holds once: Instance is that one T, found in the scene
/// and kept while it lives.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			// Looked up again once the kept object is gone.
			if (!instance)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}
}
