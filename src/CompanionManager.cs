/*
 * Companion power is the sum of all companion levels times one plus the CompanionsPower bonuses.
 * Example: levels 2 and 3 with a 0.5 bonus give 7.5, and no companions give 0.
 */
using System.Linq;

public class CompanionManager : SingletonMonoBehaviour<CompanionManager>
{
	public InfiniteFloat GetCompanionsPower()
	{
		return GameDataManager.GameData.companionLevelList.Sum() * (1f + GameLogic.PowerUpTotal(PowerUpCategory.CompanionsPower));
	}
}
