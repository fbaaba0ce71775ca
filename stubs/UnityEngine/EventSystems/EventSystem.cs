// Unity stand-in: finds the live UI rectangles under a screen point.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class EventSystem : Component
	{
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			foreach (RectTransform rect in FindObjectsOfType<RectTransform>())
			{
				Vector2 delta = eventData.position - rect.anchoredPosition;
				if (System.Math.Abs(delta.x) <= rect.sizeDelta.x / 2f && System.Math.Abs(delta.y) <= rect.sizeDelta.y / 2f)
				{
					raycastResults.Add(new RaycastResult { gameObject = rect.gameObject });
				}
			}
		}
	}
}
