// Unity stand-in: the base of 2D colliders.
namespace UnityEngine
{
	public class Collider2D : Component
	{
	}
}
