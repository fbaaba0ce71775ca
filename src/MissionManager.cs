/*
 * Counts events per mission category in memory, starting an unseen category at 0.
 */
using System.Collections.Generic;

public class MissionManager : SingletonMonoBehaviour<MissionManager>
{
	private Dictionary<MissionCategory, int> missionCountDictionary = new Dictionary<MissionCategory, int>();

	public void AddMissionCount(MissionCategory category)
	{
		missionCountDictionary[category] = (missionCountDictionary.ContainsKey(category) ? missionCountDictionary[category] : 0) + 1;
	}
}
