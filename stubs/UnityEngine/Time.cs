// Unity stand-in: the length of the running frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}
}
