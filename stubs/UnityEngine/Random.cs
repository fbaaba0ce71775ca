// Unity stand-in: the engine's random numbers.
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random generator = new System.Random();

		public static float value
		{
			get
			{
				return (float)generator.NextDouble();
			}
		}

		public static void InitState(int seed)
		{
			generator = new System.Random(seed);
		}

		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + value * (max - min);
		}
	}
}
