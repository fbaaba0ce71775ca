using System;
using UnityEngine;
using UnityEngine.UI;

public class Upgrade : MonoBehaviour
{
	public delegate void UpgradeEventHandler(bool isInitialize, int fromLevel, int toLevel, InfiniteFloat status);

	[SerializeField]
	private Text levelText;

	[SerializeField]
	private Text statusText;

	[SerializeField]
	private Text costText;

	[SerializeField]
	private Button button;

	private int level;

	private int upCount = 1;

	private Func<int, InfiniteFloat> statusFunction;

	private Func<int, InfiniteFloat> costFunction;

	private UpgradeEventHandler onUpgrade;

	public int Level
	{
		get
		{
			return level;
		}
	}

	public void Initialize(int id, int level, Func<int, InfiniteFloat> status, Func<int, InfiniteFloat> cost, UpgradeEventHandler onUpgrade)
	{
		this.level = level;
		statusFunction = status;
		costFunction = cost;
		this.onUpgrade = onUpgrade;
		UpdateUI();
		onUpgrade(true, 0, level, GetStatus());
	}

	public InfiniteFloat GetStatus()
	{
		return statusFunction(level);
	}

	public void SetUpCount(int upCount)
	{
		this.upCount = upCount;
	}

	public virtual void UpdateUI()
	{
		levelText.text = "Lv." + level;
		statusText.text = GetStatus().ToString();
		costText.text = GetUpCount() > 0 ? GetCost().ToString() : "-";
	}

	public void CheckUpgrade(InfiniteFloat ownPoint)
	{
		button.interactable = GetUpCount() > 0 && ownPoint >= GetCost();
	}

	public void OnClickUpgrade()
	{
		CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		if (!button.interactable)
		{
			return;
		}
		InfiniteFloat cost = GetCost();
		int fromLevel = level;
		level += GetUpCount();
		SingletonMonoBehaviour<PointManager>.Instance.UsePoint(cost);
		UpdateUI();
		onUpgrade(false, fromLevel, level, GetStatus());
	}

	protected virtual int GetUpCount()
	{
		return upCount;
	}

	private InfiniteFloat GetCost()
	{
		InfiniteFloat cost = 0;
		for (int i = 0; i < GetUpCount(); i++)
		{
			cost = cost + costFunction(level + i);
		}
		return cost;
	}
}
