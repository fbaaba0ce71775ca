/// <summary>
/// Fixed tuning values and data names. Skill lock levels rise from 10 for the cutter to 100 for the
/// laser. Criticals start at a 0.05 chance and multiply power by 5, and random shots multiply it by
/// 0.5. GameDataTag is the save key, so the save file is GameData.json.
/// </summary>
public static class Const
{
	public const float SleepTime = 30f;

	public const string CriticalDataSheet = "CriticalData";

	public const string CostumeDataSheet = "CostumeData";

	public const string SpecialItemDataSheet = "SpecialItemData";

	public const int SkillLockLevelCutter = 10;

	public const int SkillLockLevelPointUp = 20;

	public const int SkillLockLevelCritical = 30;

	public const int SkillLockLevelPowerUp = 50;

	public const int SkillLockLevelMachineGun = 80;

	public const int SkillLockLevelLaser = 100;

	public const float SkillPowerUpEffectiveTime = 30f;

	public const float SkillCriticalUpEffectiveTime = 30f;

	public const float SkillPointUpEffectiveTime = 30f;

	public const float SkillMachineGunEffectiveTime = 10f;

	public const float SkillCutterEffectiveTime = 10f;

	public const int UpgradeCriticalLevelLimit = 10;

	public const string PlayerUpCountTag = "PlayerUpCount";

	public const string GameDataTag = "GameData";

	public const int DefaultCostumeId = 1;

	public const int DefaultHeadgearId = 101;

	public const float ShotRandomRotate = 45f;

	public const float ShotRandomAngle = 20f;

	public const float CriticalPercentage = 0.05f;

	public const float CriticalMagnification = 5f;

	public const float RandomShotMagnification = 0.5f;

	public const int BossStageInterval = 10;
}
