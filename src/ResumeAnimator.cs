using UnityEngine;

public static class ResumeAnimator
{
	public static void RestoreAnimator(GameObject target)
	{
		foreach (Animator animator in target.transform.GetComponentsInChildren<Animator>())
		{
			animator.Rebind();
		}
	}
}
