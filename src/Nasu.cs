/*
 * Drives the Nasu's Animator. Upgrade fires the trigger named after the NasuState, plus
 * UpgradeEffect unless hideEffect is set. The other methods set the SpeedUp and Sleep flags or the
 * skill triggers. The animator must be assigned before any call.
 */
using UnityEngine;

public class Nasu : MonoBehaviour
{
	[SerializeField]
	private Animator animator;

	public void Upgrade(NasuState state, bool hideEffect)
	{
		animator.SetTrigger(state.ToString());
		if (!hideEffect)
		{
			animator.SetTrigger("UpgradeEffect");
		}
	}

	public void AnimationSpeedUp(bool isSpeedUp)
	{
		animator.SetBool("SpeedUp", isSpeedUp);
	}

	public void AnimationSleep(bool isSleeping)
	{
		animator.SetBool("Sleep", isSleeping);
	}

	public void SkillLaser()
	{
		animator.SetTrigger("SkillLaser");
	}

	public void SkillMachineGun()
	{
		animator.SetTrigger("SkillMachineGun");
	}
}
