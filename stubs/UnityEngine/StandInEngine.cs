// Unity stand-in: not Unity's API; the host calls RunFrame to play one frame.
namespace UnityEngine
{
	public static class StandInEngine
	{
		internal static int frameCount;

		public static void RunFrame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.isDestroyed && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.RunUpdate();
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.isDestroyed && behaviour.gameObject.activeInHierarchy)
				{
					behaviour.RunCoroutines();
				}
			}
		}
	}
}
