using System;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeSkill : Upgrade
{
	[SerializeField]
	private Text lockText;

	private int lockLevel;

	private bool isLocked;

	private int levelLimit = int.MaxValue;

	public void SetLevelLock(int level)
	{
		lockLevel = level;
		isLocked = true;
		UpdateUI();
	}

	public void Unlock()
	{
		isLocked = false;
		UpdateUI();
		CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
	}

	public void SetLevelLimit(int limit)
	{
		levelLimit = limit;
		UpdateUI();
	}

	public override void UpdateUI()
	{
		base.UpdateUI();
		lockText.text = "Nasu Lv." + lockLevel;
		lockText.gameObject.SetActive(isLocked);
	}

	protected override int GetUpCount()
	{
		return isLocked ? 0 : Math.Min(base.GetUpCount(), levelLimit - Level);
	}
}
