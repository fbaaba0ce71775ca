/*
 * Weighted critical entry whose sprite loads from Resources by id.
 */
using UnityEngine;

public class CriticalData : BaseData
{
	public float ratio;

	public Sprite LoadSprite()
	{
		return Resources.Load<Sprite>($"Sprites/Critical/critical_{id}");
	}
}
