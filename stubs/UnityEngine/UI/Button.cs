// Unity stand-in: a UI button; the host calls the handler it is wired to.
namespace UnityEngine.UI
{
	public class Button : Component
	{
		public bool interactable = true;
	}
}
