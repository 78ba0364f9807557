// Stand-in for the Unity engine: a GameObject with its components.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool prefab;
		bool destroyed;

		public int layer;

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>In the scene: not destroyed and not part of a prefab.</summary>
		internal bool live
		{
			get
			{
				Transform root = transform;
				while (root.parent != null)
				{
					root = root.parent;
				}
				return !destroyed && !root.gameObject.prefab;
			}
		}

		internal void MarkDestroyed()
		{
			// Takes effect at once, whereas Unity's Destroy waits until the end of the current
			// frame.
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Transform child in transform.children)
			{
				child.gameObject.MarkDestroyed();
			}
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// Unlike Unity, no Awake or OnEnable runs here; Start still comes from the next
			// Engine.Step.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				if (gameObject.name == name && gameObject.live)
				{
					return gameObject;
				}
			}
			return null;
		}

		/// <summary>Calls the method, public or private, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Engine.Call((MonoBehaviour)component, methodName, value);
				}
			}
		}
	}
}
