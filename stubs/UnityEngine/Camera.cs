// Unity stand-in: an orthographic camera over a 1136 x 640 screen, 100 pixels a world unit.
namespace UnityEngine
{
	public class Camera : Component
	{
		public static Camera main
		{
			get
			{
				return FindObjectOfType<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (position.x - 568f) / 100f, centre.y + (position.y - 320f) / 100f, 0f);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(position), new Vector3(0f, 0f, 1f));
		}
	}
}
