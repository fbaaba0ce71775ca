// Unity stand-in: draws no trail, so there is none to clear.
namespace UnityEngine
{
	public class TrailRenderer : Component
	{
		public void Clear()
		{
		}
	}
}
