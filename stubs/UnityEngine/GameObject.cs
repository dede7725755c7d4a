// Stands in for the Unity engine: scene objects, their components, and the frame loop that calls
// the scripts' Awake, OnEnable, Start, Update and OnDisable by name.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		/// <summary>
		/// Every object of the loaded scene, in the order made; the frame loop walks this list.
		/// </summary>
		public static readonly List<GameObject> scene = new List<GameObject>();
		public string name;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			scene.Add(this);
			transform = AddComponent<Transform>();
		}

		public static GameObject Find(string name)
		{
			return scene.Find(o => o.activeSelf && o.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeSelf)
			{
				component.Enable();
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
			{
				return;
			}
			activeSelf = value;
			foreach (Component component in components.ToArray())
			{
				if (value)
				{
					component.Enable();
				}
				else
				{
					component.Call("OnDisable");
				}
			}
		}

		/// <summary>
		/// One frame for the host: Start for the scripts not yet started, then every Update, on
		/// active objects only; then Time advances and the keys released in this frame are forgotten.
		/// </summary>
		public static void Step(float seconds)
		{
			foreach (string message in new[] { "Start", "Update" })
			{
				foreach (GameObject o in scene.ToArray())
				{
					foreach (Component component in o.components.ToArray())
					{
						// Started once, before its first Update; one woken during Updates starts next frame.
						if (o.activeSelf && component.started == (message == "Update"))
						{
							component.started = true;
							component.Call(message);
						}
					}
				}
			}
			Time.deltaTime = seconds * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Input.released.Clear();
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal bool awake, started;

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		internal void Enable()
		{
			if (!awake)
			{
				awake = true;
				Call("Awake");
			}
			Call("OnEnable");
		}

		internal void Call(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class Animation : Component
	{
		/// <summary>
		/// The clip last played, which the stand-in keeps playing.
		/// </summary>
		public string playing { get; private set; }

		public void Play(string animation)
		{
			playing = animation;
		}
	}
}
