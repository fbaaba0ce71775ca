// Unity stand-in: a UI rectangle, its centre and size in screen pixels.
namespace UnityEngine
{
	public class RectTransform : Component
	{
		public Vector2 anchoredPosition;

		public Vector2 sizeDelta;
	}
}
