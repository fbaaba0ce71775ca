// Unity stand-in: a box around its object's position.
namespace UnityEngine
{
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;
	}
}
