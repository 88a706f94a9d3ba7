// A stand-in for the Unity engine: objects, game objects and components. There is no scene; an
// object lives until Destroy, which runs a component's OnDestroy message at once.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = string.Empty;

		internal bool m_bDestroyed;

		public static void Destroy(Object obj)
		{
			if (obj == null || obj.m_bDestroyed)
			{
				return;
			}
			obj.m_bDestroyed = true;
			GameObject gameObject = obj as GameObject;
			if (gameObject != null)
			{
				foreach (Component component in gameObject.m_Components.ToArray())
				{
					Destroy(component);
				}
				return;
			}
			// A destroyed component is never taken off its game object, so OnDestroy can still reach
			// the object's other components.
			Component destroyed = obj as Component;
			if (destroyed != null)
			{
				// The engine sends OnDestroy as a message, so it may be declared at any access level.
				MethodInfo onDestroy = destroyed.GetType().GetMethod("OnDestroy", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if (onDestroy != null)
				{
					onDestroy.Invoke(destroyed, null);
				}
			}
		}
	}

	public class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();

		public GameObject() : this(string.Empty)
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			this.AddComponent<Transform>();
		}

		public Transform transform
		{
			get { return this.GetComponent<Transform>(); }
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			this.m_Components.Add(component);
			return component;
		}

		public Component AddComponent(System.Type componentType)
		{
			Component component = (Component)System.Activator.CreateInstance(componentType);
			component.gameObject = this;
			this.m_Components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the named method, at any access level and with no arguments, on every component
		/// that has one.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in this.m_Components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null);
				if (method != null)
				{
					method.Invoke(component, null);
				}
			}
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in this.m_Components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return this.gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return this.gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Quaternion localRotation { get; set; } = Quaternion.Euler(0f, 0f, 0f);
	}
}
