// A stand-in for the engine (UnityEngine): the scene's objects and components, and the player
// loop that runs their scripts. Not the engine; only what the scripts and their host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Unlike Unity, which copies the original with its components, this stub gives the clone
		/// only the name plus "(Clone)" and the position and rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject clone = new GameObject(original.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Console.WriteLine("Instantiate " + clone.name);
			return clone;
		}

		/// <summary>
		/// Unlike Unity, which destroys at the end of the frame, this stub removes the object from
		/// the scene at once.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (GameObject.scene.Remove(obj as GameObject))
				Console.WriteLine("Destroy " + obj.name);
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		/// <summary>
		/// Unlike Unity, which finds only active objects, this stub also returns inactive ones.
		/// </summary>
		public static GameObject Find(string name) => scene.Find(g => g.name == name);

		/// <summary>Calls methodName on each behaviour that has it, unless this object is destroyed.</summary>
		public void SendMessage(string methodName, object value)
		{
			// Unlike Unity's default, which logs an error when no behaviour has the method, this
			// stub does nothing in that case.
			if (scene.Contains(this))
				foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
					PlayerLoop.Call(behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => PlayerLoop.Resume(this, routine);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.scene.SelectMany(g => g.components).OfType<Camera>().FirstOrDefault();
	}

	public class CharacterController : Component
	{
		/// <summary>The ground is the plane y = 0: a move that would end below it stops on it.</summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 end = transform.position + motion;
			bool below = end.y < 0;
			if (below)
				end.y = 0;
			transform.position = end;
			return below ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() => Console.WriteLine("AudioSource.Play " + clip.name);
	}

	/// <summary>The host's call: runs the scene in steps of 0.02 s of unscaled time.</summary>
	public static class PlayerLoop
	{
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();
		static double now;

		public static void Run(float seconds)
		{
			for (int step = (int)Math.Round(seconds / 0.02); step > 0; step--)
				Step();
		}

		static void Step()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			now += Time.deltaTime;
			var due = waiting.ToList();
			List<MonoBehaviour> behaviours = GameObject.scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(Live))
				if (!behaviour.started)
				{
					behaviour.started = true;
					if (Call(behaviour, "Start", null) is IEnumerator routine)
						Resume(behaviour, routine);
				}
			if (Time.timeScale != 0)
				Send(behaviours, "FixedUpdate");
			Send(behaviours, "Update");
			foreach (var wait in due.Where(w => now + 1e-4 >= w.resumeAt))
			{
				waiting.Remove(wait);
				Resume(wait.owner, wait.routine);
			}
			Send(behaviours, "LateUpdate");
		}

		static bool Live(MonoBehaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeSelf && GameObject.scene.Contains(behaviour.gameObject);

		static void Send(List<MonoBehaviour> behaviours, string methodName)
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (Live(behaviour))
					Call(behaviour, methodName, null);
		}

		internal static object Call(MonoBehaviour behaviour, string methodName, object value)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		/// <summary>Runs a coroutine to its next yield; it waits in scaled time and ends with its object.</summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (GameObject.scene.Contains(owner.gameObject) && routine.MoveNext())
				waiting.Add((owner, routine, now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}
}
