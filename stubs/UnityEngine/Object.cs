// Unity stand-in: the base of every engine object; destroyed ones compare == null.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string objectName;

		internal bool isDestroyed;

		public virtual string name
		{
			get
			{
				return objectName;
			}
			set
			{
				objectName = value;
			}
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = source.Clone(parent);
			return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject)
			{
				((GameObject)obj).DestroyAll();
			}
			else if (obj is Component)
			{
				((Component)obj).gameObject.RemoveComponent((Component)obj);
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					found.AddRange(gameObject.GetComponents<T>());
				}
			}
			return found.ToArray();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			T[] found = FindObjectsOfType<T>();
			return found.Length > 0 ? found[0] : null;
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = ReferenceEquals(a, null) || a.isDestroyed;
			bool bIsNull = ReferenceEquals(b, null) || b.isDestroyed;
			return aIsNull || bIsNull ? aIsNull && bIsNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
	}
}
