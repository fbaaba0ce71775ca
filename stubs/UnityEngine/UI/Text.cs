// Unity stand-in: a UI label; the host prints it.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
	}
}
