// Stand-in for the Unity engine's objects and player loop: not Unity, only the members the game's scripts
// call, plus Engine, the loop that a host (the example program, the tests) runs in Unity's place.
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

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var clone = new GameObject(source.name + "(Clone)");
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var component in source.components)
			{
				component.CopyTo(clone);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyTo(GameObject target)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = target;
			target.components.Add(copy);
			return copy;
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation;

		// Position adds up the parents' positions; rotation and scale are not composed.
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;
		// Each running coroutine, with the frame it last ran in: it runs again only in a later frame.
		List<KeyValuePair<IEnumerator, int>> routines = new List<KeyValuePair<IEnumerator, int>>();

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				routines.Add(new KeyValuePair<IEnumerator, int>(routine, Engine.frame));
			}
		}

		internal void StepCoroutines()
		{
			foreach (var routine in routines.Where(r => r.Value < Engine.frame).ToList())
			{
				routines.Remove(routine);
				if (routine.Key.MoveNext())
				{
					routines.Add(new KeyValuePair<IEnumerator, int>(routine.Key, Engine.frame));
				}
			}
		}

		internal override Component CopyTo(GameObject target)
		{
			var copy = (MonoBehaviour)base.CopyTo(target);
			copy.awoken = copy.started = false;
			copy.routines = new List<KeyValuePair<IEnumerator, int>>();
			return copy;
		}
	}

	public class WaitForSeconds
	{
		// Every yield waits one frame, whatever the seconds.
		public WaitForSeconds(float seconds)
		{
		}
	}

	// The player loop, the one member Unity lacks.
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static int frame;

		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var behaviour in behaviours.Where(b => !b.awoken))
			{
				behaviour.awoken = true;
				Run(() => Call(behaviour, "Awake"));
			}
			foreach (var behaviour in behaviours.Where(b => !b.started))
			{
				behaviour.started = true;
				Run(() => Call(behaviour, "Start"));
			}
			foreach (var behaviour in behaviours)
			{
				Run(() => Call(behaviour, "Update"));
			}
			foreach (var behaviour in behaviours)
			{
				Run(behaviour.StepCoroutines);
			}
			Input.Clear();
		}

		public static void Clear()
		{
			objects.Clear();
		}

		static void Call(MonoBehaviour behaviour, string method)
		{
			behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
		}

		// Like Unity, prints what a script throws and goes on.
		static void Run(Action action)
		{
			try
			{
				action();
			}
			catch (Exception e)
			{
				Debug.Log(e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}
}
