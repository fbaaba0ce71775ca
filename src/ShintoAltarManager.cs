using UnityEngine;

public class ShintoAltarManager : MonoBehaviour
{
	[SerializeField]
	private Animator animator;

	public void UpdateSkillLevel(int level)
	{
		animator.SetFloat("SkillLevel", level);
	}

	public void BeginSkill()
	{
		animator.SetBool("Skill", true);
	}

	public void EndSkill()
	{
		animator.SetBool("Skill", false);
	}
}
