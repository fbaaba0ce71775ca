// Unity stand-in: what a 2D raycast hit.
namespace UnityEngine
{
	public struct RaycastHit2D
	{
		public Collider2D collider;

		public Transform transform
		{
			get
			{
				return collider.transform;
			}
		}
	}
}
