/*
 * Creates a child HeadgearPivot transform in Awake and exposes it; it is null until Awake runs.
 */
using UnityEngine;

public class Costume : MonoBehaviour
{
	private Transform headgearPivot;

	public Transform HeadgearPivot
	{
		get
		{
			return headgearPivot;
		}
	}

	private void Awake()
	{
		headgearPivot = new GameObject("HeadgearPivot").transform;
		headgearPivot.parent = transform;
	}
}
