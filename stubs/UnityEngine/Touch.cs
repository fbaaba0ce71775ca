// Unity stand-in: one finger on the screen, in screen pixels.
namespace UnityEngine
{
	public struct Touch
	{
		public int fingerId;

		public Vector2 position;

		public TouchPhase phase;
	}
}
