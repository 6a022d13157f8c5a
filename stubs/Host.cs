// Stand-in for the Unity player loop: the host's side that example/ and tests/ call to run frames
// and to empty the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> Objects = new List<GameObject>();

		internal static readonly List<(MonoBehaviour owner, IEnumerator routine, float due)> Coroutines = new List<(MonoBehaviour, IEnumerator, float)>();

		/// <summary>
		/// Runs one frame of 1/60 s: Awake, Start, FixedUpdate, the physics step, Update, then the due coroutines.
		/// </summary>
		public static void Frame()
		{
			Time.time += Time.deltaTime;
			MonoBehaviour[] behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.awoken && b.gameObject.activeInHierarchy))
			{
				behaviour.awoken = true;
				Call(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started && Live(b)))
			{
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			CallStarted(behaviours, "FixedUpdate");
			foreach (Rigidbody body in Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Rigidbody>()).ToArray())
			{
				body.Step();
			}
			CallStarted(behaviours, "Update");
			foreach (var coroutine in Coroutines.ToArray())
			{
				bool live = coroutine.owner && coroutine.owner.gameObject.activeInHierarchy;
				if (!live || coroutine.due <= Time.time)
				{
					Coroutines.Remove(coroutine);
					if (live)
					{
						coroutine.owner.Resume(coroutine.routine);
					}
				}
			}
		}

		/// <summary>
		/// Empties the scene, its objects destroyed.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject gameObject in Objects)
			{
				gameObject.destroyed = true;
				gameObject.components.ForEach(component => component.destroyed = true);
			}
			Objects.Clear();
			Coroutines.Clear();
			Time.time = 0;
		}

		private static bool Live(MonoBehaviour behaviour) => behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;

		private static void CallStarted(MonoBehaviour[] behaviours, string methodName)
		{
			foreach (MonoBehaviour behaviour in behaviours.Where(b => b.started && Live(b)))
			{
				Call(behaviour, methodName);
			}
		}

		/// <summary>
		/// Calls the method on the behaviour, private methods of base classes included; missing
		/// arguments take their defaults.
		/// </summary>
		internal static bool Call(MonoBehaviour target, string methodName, params object[] args)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = type.GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (method != null)
				{
					object[] values = method.GetParameters().Select((parameter, i) => i < args.Length ? args[i] : parameter.DefaultValue).ToArray();
					method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, values, null);
					return true;
				}
			}
			return false;
		}
	}
}
