// Unity stand-in: a sound; nothing is decoded, so every clip lasts one second.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length = 1f;
	}
}
