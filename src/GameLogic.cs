/*
 * Keeps active power-ups in one static table and turns levels into stats and costs. A source,
 * named by executor and id, sets one value per category through PowerUp and removes it through
 * PowerDown. Each change fires that category's event so listeners can recompute. Stats multiply by
 * one plus the category total, and costs divide by one plus the UpgradeCost total. Growth goes
 * through logarithms so high levels still fit InfiniteFloat.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class GameLogic
{
	public delegate void UpdateParameterEventHandler();

	public static UpdateParameterEventHandler OnUpdatePlayerAttack;

	public static UpdateParameterEventHandler OnUpdatePlayerUpgradeCost;

	public static UpdateParameterEventHandler OnUpdateSkillPowerUpEffectiveTime;

	public static UpdateParameterEventHandler OnUpdateSkillCriticalUpEffectiveTime;

	public static UpdateParameterEventHandler OnUpdateSkillPointUp;

	public static UpdateParameterEventHandler OnUpdateSkillMachineGun;

	public static UpdateParameterEventHandler OnUpdateSkillLaser;

	public static UpdateParameterEventHandler OnUpdateSkillCutter;

	public static Action OnUpdateSleepingDuringCompanionsPowerUpMagnification;

	/// <summary>
	/// Keyed by category, executor and id, so one source holds one value per category.
	/// </summary>
	private static Dictionary<(PowerUpCategory, PowerUpExecutor, int), float> powerUpDictionary = new Dictionary<(PowerUpCategory, PowerUpExecutor, int), float>();

	public static void Initialize()
	{
		// Empties the table; GameScene.Load calls this so a reloaded scene starts with no
		// power-ups.
		powerUpDictionary.Clear();
	}

	/// <summary>
	/// Setting the same key again replaces the value instead of adding to it.
	/// </summary>
	public static void PowerUp(PowerUpExecutor executor, int id, PowerUpState state, PowerUpCategory category, float value)
	{
		powerUpDictionary[(category, executor, id)] = value;
		RaiseUpdateEvent(category);
	}

	public static void PowerDown(PowerUpExecutor executor, int id, PowerUpCategory category)
	{
		// The event fires only when an entry was really removed.
		if (powerUpDictionary.Remove((category, executor, id)))
		{
			RaiseUpdateEvent(category);
		}
	}

	/// <summary>
	/// Sums across all sources. Example: a Player entry of 0.2 and a Costume entry of 0.3 for
	/// PlayerPower total 0.5, so attack is multiplied by 1.5.
	/// </summary>
	public static float PowerUpTotal(PowerUpCategory category)
	{
		return powerUpDictionary.Where(p => p.Key.Item1 == category).Sum(p => p.Value);
	}

	private static void RaiseUpdateEvent(PowerUpCategory category)
	{
		// One entry a PowerUpCategory, in its order.
		Delegate[] eventsByCategory = { null, OnUpdatePlayerAttack, null, null, null, OnUpdatePlayerUpgradeCost, OnUpdateSkillPowerUpEffectiveTime, OnUpdateSkillCriticalUpEffectiveTime, OnUpdateSkillPointUp, OnUpdateSkillMachineGun, OnUpdateSkillLaser, OnUpdateSkillCutter, OnUpdateSleepingDuringCompanionsPowerUpMagnification };
		// The array is built on each call, so it holds the current subscribers. A null entry
		// raises nothing, and a new enum member needs an entry here or the index falls outside the
		// array.
		eventsByCategory[(int)category]?.DynamicInvoke();
	}

	/// <summary>
	/// Level 1 gives 10 and level 3 gives 12.1, before power-ups.
	/// </summary>
	public static InfiniteFloat PlayerAttack(int level)
	{
		return Grow(10, 1.1, level - 1) * (1f + PowerUpTotal(PowerUpCategory.PlayerPower));
	}

	public static InfiniteFloat PlayerAttackCost(int level)
	{
		return Cost(10, 1.15, level);
	}

	public static InfiniteFloat PlayerBuffSkillPowerUp(int level)
	{
		return SkillStatus(0.5f, level, PowerUpCategory.None);
	}

	public static InfiniteFloat PlayerBuffSkillPowerUpCost(int level)
	{
		return Cost(1000, 1.2, level);
	}

	public static InfiniteFloat PlayerBuffSkillPointUp(int level)
	{
		return SkillStatus(0.5f, level, PowerUpCategory.SkillPointUp);
	}

	public static InfiniteFloat PlayerBuffSkillPointUpCost(int level)
	{
		return Cost(500, 1.2, level);
	}

	public static InfiniteFloat PlayerSkillMachineGun(int level)
	{
		return SkillStatus(0.1f, level, PowerUpCategory.SkillMachineGun);
	}

	public static InfiniteFloat PlayerSkillMachineGunCost(int level)
	{
		return Cost(5000, 1.2, level);
	}

	public static InfiniteFloat PlayerSkillLaser(int level)
	{
		return SkillStatus(10f, level, PowerUpCategory.SkillLaser);
	}

	public static InfiniteFloat PlayerSkillLaserCost(int level)
	{
		return Cost(10000, 1.2, level);
	}

	public static InfiniteFloat PlayerSkillCutter(int level)
	{
		return SkillStatus(1f, level, PowerUpCategory.SkillCutter);
	}

	public static InfiniteFloat PlayerSkillCutterCost(int level)
	{
		return Cost(200, 1.2, level);
	}

	public static InfiniteFloat PlayerBuffSkillCritical(int level)
	{
		return SkillStatus(0.05f, level, PowerUpCategory.None);
	}

	public static InfiniteFloat PlayerBuffSkillCriticalCost(int level)
	{
		return Cost(2000, 1.5, level);
	}

	public static float SkillPowerUpEffectiveTime()
	{
		return Const.SkillPowerUpEffectiveTime * (1f + PowerUpTotal(PowerUpCategory.SkillPowerUpEffectiveTime));
	}

	public static float SkillCriticalUpEffectiveTime()
	{
		return Const.SkillCriticalUpEffectiveTime * (1f + PowerUpTotal(PowerUpCategory.SkillCriticalUpEffectiveTime));
	}

	/// <summary>
	/// No base value: the result is 0 until a power-up exists.
	/// </summary>
	public static float SleepingDuringCompanionsPowerUpMagnification()
	{
		return PowerUpTotal(PowerUpCategory.SleepingDuringCompanionsPowerUp);
	}

	/// <summary>
	/// Critical bonuses add to the base 0.05 instead of multiplying it.
	/// </summary>
	public static float CriticalPercentage()
	{
		return Const.CriticalPercentage + PowerUpTotal(PowerUpCategory.Critical);
	}

	public static InfiniteFloat CriticalMagnification(InfiniteFloat power)
	{
		return power * Const.CriticalMagnification;
	}

	public static InfiniteFloat RandomShotPower(InfiniteFloat power)
	{
		return power * Const.RandomShotMagnification;
	}

	public static InfiniteFloat Costume(CostumeData data, int level)
	{
		return data.powerUpValue * level;
	}

	/// <summary>
	/// Linear in level. Example: a laser at level 3 with no bonus gives 10 × 3 × 1 = 30.
	/// </summary>
	private static InfiniteFloat SkillStatus(float valuePerLevel, int level, PowerUpCategory category)
	{
		return valuePerLevel * level * (1f + PowerUpTotal(category));
	}

	/// <summary>
	/// Level 1 costs the base. Example: Cost(1000, 1.2, 3) is 1440, and with an UpgradeCost total
	/// of 0.2 it becomes 1200.
	/// </summary>
	private static InfiniteFloat Cost(double baseCost, double growth, int level)
	{
		return Grow(baseCost, growth, level - 1) * (1f / (1f + PowerUpTotal(PowerUpCategory.UpgradeCost)));
	}

	/// <summary>
	/// Works in base-10 logs, which needs positive base and growth. Example: Grow(10, 1.1, 2) gives
	/// a log of 1.0828, so the mantissa is 1.21 and the exponent 1, which is 12.1.
	/// </summary>
	private static InfiniteFloat Grow(double baseValue, double growth, int times)
	{
		double log = Math.Log10(baseValue) + times * Math.Log10(growth);
		return new InfiniteFloat(Math.Pow(10, log - Math.Floor(log)), (int)Math.Floor(log));
	}
}
