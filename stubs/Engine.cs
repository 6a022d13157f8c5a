// Stand-in for the rest of the Unity engine that src/ calls: values, time, a plain rigidbody,
// silent audio and animation, in-memory PlayerPrefs and a local Social service. Nothing is drawn
// or heard, and no contact is detected: the host delivers them as messages.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 one => new Vector3(1, 1, 1);

		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public Vector3 normalized => magnitude > 0 ? this / magnitude : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

		public override string ToString() => "(" + x.ToString("0.00") + ", " + y.ToString("0.00") + ", " + z.ToString("0.00") + ")";
	}

	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	public class AnimationCurve
	{
		private readonly Keyframe[] keys;

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		/// <summary>
		/// Cubic Hermite between the keys, holding the end values outside them.
		/// </summary>
		public float Evaluate(float time)
		{
			if (time <= keys[0].time)
			{
				return keys[0].value;
			}
			for (int i = 1; i < keys.Length; i++)
			{
				Keyframe a = keys[i - 1], b = keys[i];
				if (time <= b.time)
				{
					float span = b.time - a.time, s = (time - a.time) / span, s2 = s * s, s3 = s2 * s;
					return (2 * s3 - 3 * s2 + 1) * a.value + (s3 - 2 * s2 + s) * span * a.outTangent
						+ (3 * s2 - 2 * s3) * b.value + (s3 - s2) * span * b.inTangent;
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
	}

	public static class Random
	{
		private static readonly System.Random random = new System.Random();

		/// <summary>
		/// This stub's result stays below max, since NextDouble is under 1; Unity's float Range can
		/// also return max itself.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		/// <summary>
		/// Every frame lasts exactly 1/60 s in this stub, unlike Unity, where deltaTime is the
		/// measured length of the last frame.
		/// </summary>
		public static float deltaTime => 1 / 60f;

		/// <summary>
		/// Game time, advanced by the host's frames.
		/// </summary>
		public static float time { get; internal set; }

		public static float realtimeSinceStartup => (float)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		/// <summary>
		/// A plain field that changes nothing here; in Unity, setting it changes the frame rate the
		/// player aims for.
		/// </summary>
		public static int targetFrameRate;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1;

		public void AddForce(Vector3 force)
		{
			velocity = velocity + force * Time.deltaTime / mass;
		}

		/// <summary>
		/// One physics step: gravity while useGravity is on, then the move.
		/// </summary>
		internal void Step()
		{
			if (useGravity)
			{
				velocity = velocity + Physics.gravity * Time.deltaTime;
			}
			transform.position = transform.position + velocity * Time.deltaTime;
		}
	}

	public class Collider : Component
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true once set in this stub, here and in Animation below; Unity's turns
		/// false when playback ends or is stopped.
		/// </summary>
		public void Play() => isPlaying = true;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => values[key] = value;
	}

	/// <summary>
	/// The sign-in and leaderboard service, not rebuilt: a local player always signs in, and scores stay in memory.
	/// </summary>
	public static class Social
	{
		private static readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

		public static LocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!boards.ContainsKey(board))
			{
				boards[board] = new List<long>();
			}
			boards[board].Add(score);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, List<long>> board in boards)
			{
				Debug.Log(board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(score => score)));
			}
		}
	}

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback) => callback(true);
	}
}
