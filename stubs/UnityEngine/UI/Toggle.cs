// Unity stand-in: a UI toggle.
namespace UnityEngine.UI
{
	public class Toggle : Component
	{
		public bool isOn;
	}
}
