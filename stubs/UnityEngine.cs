// Plain stand-in of the Unity engine, not Unity itself: only the members the scripts use, and
// the engine's own part (Awake, Start, Update, messages by name, Invoke on scaled time, scene
// loads), run frame by frame by a host through Engine.Run.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		/// <summary>
		/// Only the flag changes here; Unity also sends OnEnable or OnDisable and wakes components
		/// that never woke.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			// Awake is sent at once even when the object is inactive; Unity defers Awake until the
			// object is first active.
			Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// Any unmatched tag gives null here, unlike Unity, which throws for a tag not defined
			// in the project.
			return all.FirstOrDefault(g => g.activeSelf && g.tag == tag);
		}

		// Like the physics' contacts, a message reaches no inactive object.
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no component has is skipped silently, unlike Unity, whose SendMessage
			// logs an error when no receiver is found.
			if (activeSelf)
				foreach (var component in components.ToList())
					Engine.Send(component, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.now + time)); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		public Vector3 position, eulerAngles;
		/// <summary>
		/// Angles add up without wrapping, unlike Unity, whose Rotate turns in local space and
		/// whose eulerAngles read back within 0 to 360.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) { eulerAngles += new Vector3(xAngle, yAngle, zAngle); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}
	}

	public class Collider : Component { }

	public class Collision
	{
		public GameObject gameObject;
		public Collision(GameObject other) { gameObject = other; }
	}

	public enum ForceMode { Force, Impulse }

	// Mass 1; every push is taken as an impulse.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { velocity += new Vector3(x, y, z); }
		public void AddTorque(float x, float y, float z) { angularVelocity += new Vector3(x, y, z); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.now; } }
	}

	// The host's entry: runs frames of 0.02 real seconds.
	public static class Engine
	{
		const double Frame = 0.02;
		internal static double now;
		internal static readonly List<(MonoBehaviour target, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();

		public static void Run(float seconds)
		{
			for (int frame = (int)Math.Round(seconds / Frame); frame > 0; frame--)
				Step();
		}

		static void Step()
		{
			SceneManagement.SceneManager.LoadPending();
			Time.deltaTime = (float)Frame * Time.timeScale;
			now += Frame * Time.timeScale;
			var live = GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled).ToList();
			foreach (var behaviour in live.Where(b => !b.started))
			{
				behaviour.started = true;
				Send(behaviour, "Start");
			}
			foreach (var behaviour in live)
				Send(behaviour, "Update");
			foreach (var call in invokes.Where(i => i.at <= now + 1e-6).ToList())
			{
				invokes.Remove(call);
				Send(call.target, call.method);
			}
		}

		internal static void Send(Component target, string methodName, object value = null)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager
	{
		static Scene active;
		static int? pending;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		public static Scene GetActiveScene() { return active; }

		// The load happens at the start of the next frame; static fields stay.
		public static void LoadScene(int sceneBuildIndex) { pending = sceneBuildIndex; }

		internal static void LoadPending()
		{
			if (pending == null)
				return;
			active.buildIndex = pending.Value;
			pending = null;
			GameObject.all.Clear();
			Engine.invokes.Clear();
			sceneLoaded?.Invoke(active, LoadSceneMode.Single);
		}
	}
}
