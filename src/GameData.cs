/*
 * Everything that is saved: costume and headgear choice, levels, skill play data, enhancements,
 * items, companions, stage and tutorial step. The initializers are new-game values, and fields
 * missing from a loaded file keep them.
 */
using System.Collections.Generic;

public class GameData
{
	public int costumeId = Const.DefaultCostumeId;

	public int costumeHeadgearId = Const.DefaultHeadgearId;

	/// <summary>
	/// The default costume and headgear start at level 1.
	/// </summary>
	public Dictionary<int, int> costumeLevelDictionary = new Dictionary<int, int> { { Const.DefaultCostumeId, 1 }, { Const.DefaultHeadgearId, 1 } };

	public int nasuLevel = 1;

	public int buffSkillPowerUpLevel = 1;

	public int buffSkillPointUpLevel = 1;

	public int skillMachineGunLevel = 1;

	public int skillLaserLevel = 1;

	public int skillCutterLevel = 1;

	public int buffSkillCriticalLevel = 1;

	public Dictionary<int, SkillPlayData> skillPlayDataDictionary = new Dictionary<int, SkillPlayData>();

	public List<EnhancementCategory> enhancementList = new List<EnhancementCategory>();

	public List<int> specialItemIdList = new List<int>();

	public List<int> companionLevelList = new List<int>();

	public int stage = 1;

	public TutorialType tutorialType = TutorialType.UpgradeNasuUpgradeButton;
}
