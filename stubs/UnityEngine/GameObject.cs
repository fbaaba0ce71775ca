// Unity stand-in: a scene object holding components; Awake runs when it becomes active.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();

		private List<Component> components = new List<Component>();

		private Transform ownTransform;

		private bool isActive = true;

		private bool isInScene;

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool isInScene)
		{
			this.name = name;
			this.isInScene = isInScene;
			if (isInScene)
			{
				scene.Add(this);
			}
			ownTransform = AddComponent<Transform>();
		}

		public Transform transform
		{
			get
			{
				return ownTransform;
			}
		}

		public bool activeInHierarchy
		{
			get
			{
				return isActive && !isDestroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
			}
		}

		public void SetActive(bool value)
		{
			isActive = value;
			AwakeAll();
		}

		internal void AwakeAll()
		{
			if (!isInScene || !activeInHierarchy)
			{
				return;
			}
			foreach (Component component in components.ToArray())
			{
				(component as MonoBehaviour)?.Awaken();
			}
			for (int i = 0; i < transform.childCount; i++)
			{
				transform.GetChild(i).gameObject.AwakeAll();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.owner = this;
			components.Add(component);
			if (component is MonoBehaviour && isInScene && activeInHierarchy)
			{
				((MonoBehaviour)component).Awaken();
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		internal Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		internal T[] GetComponents<T>()
		{
			return components.FindAll((Component c) => c is T).ConvertAll((Component c) => (T)(object)c).ToArray();
		}

		internal void RemoveComponent(Component component)
		{
			component.isDestroyed = true;
			components.Remove(component);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject copy = new GameObject(name + "(Clone)");
			copy.isActive = false;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			foreach (Component component in components)
			{
				if (!(component is Transform))
				{
					Component clone = copy.AddComponent(component.GetType());
					for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
					{
						foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							field.SetValue(clone, field.GetValue(component));
						}
					}
				}
			}
			copy.SetActive(isActive);
			return copy;
		}

		internal void DestroyAll()
		{
			isDestroyed = true;
			scene.Remove(this);
			while (transform.childCount > 0)
			{
				transform.GetChild(0).gameObject.DestroyAll();
			}
			transform.parent = null;
			foreach (Component component in components)
			{
				component.isDestroyed = true;
			}
		}
	}
}
