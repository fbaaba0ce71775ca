/// <summary>
/// Enumerations shared by logic and saves. PowerUpCategory's order must match the array in
/// GameLogic.RaiseUpdateEvent. NasuState names become Nasu animator triggers. Saved enums are
/// stored by name, so renaming a member stops stored values from parsing.
/// </summary>
public enum PowerUpExecutor
{
	Player,
	PlayerSkill,
	Costume,
	Headgear,
	SpecialItem
}

public enum PowerUpState
{
	Overwrite
}

public enum PowerUpCategory
{
	None = 0,
	PlayerPower,
	CompanionsPower,
	EnemyDamagePoint,
	Critical,
	UpgradeCost,
	SkillPowerUpEffectiveTime,
	SkillCriticalUpEffectiveTime,
	SkillPointUp,
	SkillMachineGun,
	SkillLaser,
	SkillCutter,
	SleepingDuringCompanionsPowerUp
}

public enum NasuState
{
	Default,
	Cutter,
	PointUp,
	Critical,
	PowerUp,
	MachineGun,
	Laser
}

public enum TutorialType
{
	None,
	UpgradeNasuUpgradeButton,
	UpgradeNasuMenuCloseButton
}

public enum StatisticsCategory
{
	TapAttack,
	Critical,
	Skill,
	MaxNasuLevel
}

public enum MissionCategory
{
	TapAttack,
	SkillLaser,
	SkillPointUp,
	SkillPowerUp,
	SkillMachineGun,
	SkillCutter,
	SkillCritical
}

public enum EnhancementCategory
{
	DoubleNasu
}

public enum UpCountType
{
	One,
	Ten,
	Hundred
}
