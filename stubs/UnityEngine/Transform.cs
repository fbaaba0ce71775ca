// Unity stand-in: position and hierarchy (no rotation or scale).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 localPosition;

		private Transform parentTransform;

		private List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get
			{
				return parentTransform == null ? localPosition : parentTransform.position + localPosition;
			}
			set
			{
				localPosition = parentTransform == null ? value : value - parentTransform.position;
			}
		}

		public Transform parent
		{
			get
			{
				return parentTransform;
			}
			set
			{
				Vector3 worldPosition = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				parentTransform?.children.Add(this);
				position = worldPosition;
				gameObject.AwakeAll();
			}
		}

		public int childCount
		{
			get
			{
				return children.Count;
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}
}
