// Stand-in for the Unity engine: the frame loop, time and PlayerPrefs. Engine itself is the stand-in's own.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float due;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static readonly List<Routine> routines = new List<Routine>();
		static int frame;

		/// <summary>A GameObject kept out of the scene, children included; its Instantiate copies are live.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			prefab.prefab = true;
			return prefab;
		}

		/// <summary>One frame: Start where due, FixedUpdate, Update, the coroutines that are due, LateUpdate.</summary>
		public static void Step()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours().FindAll(b => !started.Contains(b))).Count > 0)
			{
				foreach (MonoBehaviour behaviour in fresh)
				{
					started.Add(behaviour);
					Call(behaviour, "Start", null);
				}
			}
			// Runs exactly once per frame here, whereas Unity runs FixedUpdate zero or several
			// times per frame to keep a fixed timestep.
			Send("FixedUpdate");
			Send("Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.frame < frame && Time.time >= routine.due)
				{
					routines.Remove(routine);
					if (routine.owner.gameObject.live)
					{
						Resume(routine.owner, routine.body);
					}
				}
			}
			Send("LateUpdate");
			frame++;
			// Time grows by exactly fixedDeltaTime per frame, so after 50 steps Time.time is 1.0;
			// Unity's time follows the real clock.
			Time.time = frame * Time.fixedDeltaTime;
		}

		/// <summary>Empties the scene, time and PlayerPrefs.</summary>
		public static void Reset()
		{
			objects.Clear();
			started.Clear();
			routines.Clear();
			PlayerPrefs.values.Clear();
			frame = 0;
			Time.time = 0;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects)
			{
				if (!gameObject.live)
				{
					continue;
				}
				foreach (Component component in gameObject.components)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.enabled)
					{
						behaviours.Add(behaviour);
					}
				}
			}
			return behaviours;
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.gameObject.live)
				{
					Call(behaviour, message, null);
				}
			}
		}

		internal static void Call(MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				object[] arguments = method.GetParameters().Length == 0 ? null : new object[] { value };
				method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext())
			{
				WaitForSeconds wait = body.Current as WaitForSeconds;
				routines.Add(new Routine { owner = owner, body = body, due = Time.time + (wait == null ? 0 : wait.seconds), frame = frame });
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>
		/// Always fixedDeltaTime here, whereas Unity's deltaTime is the length of the last frame.
		/// </summary>
		public static float deltaTime { get { return fixedDeltaTime; } }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { int value; values.TryGetValue(key, out value); return value; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}
}
