using UnityEngine;
using UnityEngine.UI;

public class ReincarnationNasu : MonoBehaviour
{
	[SerializeField]
	private Text levelText;

	[SerializeField]
	private Animator animator;

	public void UpdateLevel(int level)
	{
		levelText.text = "Lv." + level;
	}

	public void Reincarnation()
	{
		animator.SetTrigger("Reincarnation");
	}
}
