using System;
using System.Collections.Generic;

public class StatisticsManager : SingletonMonoBehaviour<StatisticsManager>
{
	private Dictionary<StatisticsCategory, int> statisticsDictionary = new Dictionary<StatisticsCategory, int>();

	public void AddStatistics(StatisticsCategory category)
	{
		statisticsDictionary[category] = GetStatisticsInt(category) + 1;
	}

	public int GetStatisticsInt(StatisticsCategory category)
	{
		return statisticsDictionary.ContainsKey(category) ? statisticsDictionary[category] : 0;
	}

	public void ReplaceMaxStatistics(StatisticsCategory category, int value)
	{
		statisticsDictionary[category] = Math.Max(value, GetStatisticsInt(category));
	}
}
