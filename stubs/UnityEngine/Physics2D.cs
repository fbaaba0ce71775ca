// Unity stand-in: 2D gravity and a raycast that finds the box collider holding the point.
namespace UnityEngine
{
	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (BoxCollider2D box in Object.FindObjectsOfType<BoxCollider2D>())
			{
				Vector2 delta = origin - (Vector2)box.transform.position;
				if (hit.collider == null && System.Math.Abs(delta.x) <= box.size.x / 2f && System.Math.Abs(delta.y) <= box.size.y / 2f)
				{
					hit.collider = box;
				}
			}
			return hit;
		}
	}
}
