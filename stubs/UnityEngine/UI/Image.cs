// Unity stand-in: a UI image, filled in part.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount = 1f;
	}
}
