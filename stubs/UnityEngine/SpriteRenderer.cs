// Unity stand-in: holds the sprite it would draw.
namespace UnityEngine
{
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}
