// Unity stand-in: the touches of this frame and the mouse, set by the host.
namespace UnityEngine
{
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static Vector3 mousePosition;
	}
}
