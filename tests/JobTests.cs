/*
 * Drives a loaded GameScene through touches, frame steps, skill and upgrade clicks and direct
 * calls by object and method name, then checks bullets, upgrade texts, skill buttons, saved values
 * and the console log. Each test first writes a GameData through Load, so the scene starts from
 * that save in a fresh temporary folder. TakeLog clears the captured output, so each log check
 * sees only what was printed since the previous take.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : SceneTest
{
	[Fact]
	public void StartsFromTheSavedGame()
	{
		// The up-count choice is saved before Load, which is why the x10 toggle reads as on at the
		// end.
		DataManager.Save(Const.PlayerUpCountTag, UpCountType.Ten);
		Load(new GameData { costumeId = 2, costumeHeadgearId = 103, costumeLevelDictionary = { [2] = 3, [103] = 1 }, nasuLevel = 30, skillCutterLevel = 4, specialItemIdList = { 3 } });
		Assert.Equal("Lv.30 Lv.4", Texts("UpgradeNasu")[0] + " " + Texts("UpgradeCutter")[0]);
		Assert.Contains("Nasu Lv.50", Texts("UpgradePowerUp"));
		Assert.True(Ready("SkillCritical") && !Ready("SkillPowerUp") && scene.Find<Toggle>("x10").isOn && scene.Find<Image>("HpGauge").fillAmount == 1f);
		// The 0.## format keeps at most two decimals, so the three totals print as 0.6, 0.06 and
		// 0.2.
		Assert.Equal("0.6 0.06 0.2", $"{GameLogic.PowerUpTotal(PowerUpCategory.PlayerPower):0.##} {GameLogic.CriticalPercentage():0.##} {GameLogic.PowerUpTotal(PowerUpCategory.UpgradeCost):0.##}");
	}

	[Fact]
	public void TapThrowsAnArcAtThePointOrTheNearestEnemyButNotOnUiNasuOrOutOfReach()
	{
		Load(new GameData());
		// Empties the log so the next check sees only the three touches below.
		TakeLog();
		scene.Touch(0, 1076, 600);
		scene.Release(0);
		scene.Touch(0, 68, 220);
		scene.Release(0);
		scene.Touch(0, 1130, 540);
		scene.Release(0);
		// These three touches leave just this one error line in the log.
		Assert.Equal("Error: Short of power.", TakeLog().Trim());
		scene.Touch(0, 868, 170);
		Bullet bullet = Assert.Single(scene.TakeBullets());
		// Time to cover 6.7 horizontally at the launch speed; the height at that time, vy·t −
		// 9.81/2·t², must be within half a unit of zero, so the arc comes back to launch height
		// there.
		float time = 6.7f / bullet.Velocity.x;
		Assert.InRange(bullet.Velocity.y * time - 9.81f / 2f * time * time, -0.5f, 0.5f);
		scene.Release(0);
		scene.Touch(0, 100, 120);
		// With no enemies placed, this touch gives a launch angle of 10 to 32 degrees.
		Assert.InRange(Angle(Assert.Single(scene.TakeBullets())), 10f, 32f);
		scene.Release(0);
		// With enemies placed, the same touch must aim in the negative −45 to −23 degree range, so
		// the target no longer comes from the touched point.
		scene.PlaceEnemy(4f);
		scene.PlaceEnemy(-3f);
		scene.Touch(0, 100, 120);
		Assert.InRange(Angle(Assert.Single(scene.TakeBullets())), -45f, -23f);
	}

	[Fact]
	public void HoldOrShotButtonThrowsRandomShotsUntilASecondFinger()
	{
		Load(new GameData());
		scene.Touch(0, 868, 170);
		scene.RunFrames(40);
		// Holding one finger for 40 frames throws six shots; a second finger down cuts the next 40
		// frames to one.
		Assert.Equal(6, scene.TakeBullets().Count);
		scene.Touch(1, 868, 170);
		scene.RunFrames(40);
		Assert.Single(scene.TakeBullets());
		scene.Release(0);
		scene.Release(1);
		Call("Player", "OnDownShot");
		scene.RunFrames(40);
		Assert.Equal(6, scene.TakeBullets().Count);
		// After OnUpShot the next 40 frames throw nothing.
		Call("Player", "OnUpShot");
		scene.RunFrames(40);
		Assert.Empty(scene.TakeBullets());
	}

	[Fact]
	public void CriticalThrowWithDoubleNasu()
	{
		Load(new GameData { enhancementList = { EnhancementCategory.DoubleNasu } });
		GameLogic.PowerUp(PowerUpExecutor.Player, 9, PowerUpState.Overwrite, PowerUpCategory.Critical, 1f);
		scene.Touch(0, 868, 170);
		// Sorting by name puts Bullet(Clone) first and CriticalBullet(Clone) second, so bullets[1]
		// is the critical one.
		Bullet[] bullets = scene.TakeBullets().OrderBy((Bullet b) => b.name).ToArray();
		Assert.Equal("Bullet(Clone) 50 False CriticalBullet(Clone) 50 True", string.Join(" ", bullets.Select((Bullet b) => $"{b.name} {b.Power} {b.IsCritical}")));
		Assert.StartsWith("critical_", bullets[1].GetComponent<SpriteRenderer>().sprite.name);
		Assert.InRange(Angle(bullets[0]) - Angle(bullets[1]), 20f, 30f);
	}

	[Fact]
	public void AutoTapThrowsUntilEnded()
	{
		Load(new GameData());
		Call("Player", "BeginAutoTap");
		scene.RunFrames(20);
		// The range accepts nine or ten throws over 20 frames.
		Assert.InRange(scene.TakeBullets().Count, 9, 10);
		Call("Player", "EndAutoTap");
		scene.RunFrames(20);
		Assert.Empty(scene.TakeBullets());
	}

	[Fact]
	public void UpgradeNasuWithPointsUnlocksSkills()
	{
		Load(new GameData());
		// Two up-count arguments appear in these tests: "1" here, with which one click takes Nasu
		// to level 1, and "2", which turns the x100 toggle on.
		Call("UpCount", "OnClickToggle", "1");
		Call("UpgradeNasu", "OnClickUpgrade");
		Assert.Equal(1, scene.Player.GetNasuLevel());
		InfiniteFloat cost = 1;
		for (int level = 1; level <= 10; level++)
		{
			cost = cost + GameLogic.PlayerAttackCost(level);
		}
		PointManager.Instance.AddPoint(cost);
		Call("UpgradeNasu", "OnClickUpgrade");
		Assert.Equal("11 " + GameLogic.PlayerAttack(11) + " 1", $"{scene.Player.GetNasuLevel()} {scene.Player.GetNasuPower()} {PointManager.Instance.OwnPoint}");
		// (?s) lets .* cross line breaks, so the guide, the Cutter unlock and the sound only need
		// to appear in this order.
		Assert.Matches("(?s)Guide: UpgradeNasuMenuCloseButton.*Nasu: Cutter.*se_03_skill_up", TakeLog());
		Assert.NotNull(scene.Find<Transform>("ReinforceEffect(Clone)"));
		// One frame passes before the Cutter button is checked as ready.
		scene.RunFrames(1);
		Assert.True(Ready("SkillCutter") && !Ready("SkillPointUp"));
	}

	[Fact]
	public void UpgradeSkillsLockedBelowTheirLevelAndCriticalCapped()
	{
		Load(new GameData { nasuLevel = 30 });
		PointManager.Instance.AddPoint(1e12);
		Call("UpCount", "OnClickToggle", "2");
		Call("UpgradePowerUp", "OnClickUpgrade");
		Call("UpgradeCritical", "OnClickUpgrade");
		Call("UpgradeCutter", "OnClickUpgrade");
		// With plenty of points and the x100 toggle, one click each leaves PowerUp at Lv.1, stops
		// Critical at Lv.10 and takes Cutter to Lv.101.
		Assert.Equal("Lv.1 Lv.10 Lv.101", $"{Texts("UpgradePowerUp")[0]} {Texts("UpgradeCritical")[0]} {Texts("UpgradeCutter")[0]}");
	}

	[Fact]
	public void UpCountIsSavedAndRestored()
	{
		Load(new GameData());
		Call("UpCount", "OnClickToggle", "2");
		scene = GameScene.Load(saveFolder);
		Assert.True(scene.Find<Toggle>("x100").isOn && !scene.Find<Toggle>("x1").isOn);
	}

	[Fact]
	public void SixSkills()
	{
		Load(new GameData { nasuLevel = 100, companionLevelList = { 5, 10 } });
		InfiniteFloat power = scene.Player.GetNasuPower();
		Call("SkillLaser", "OnClickSkill");
		Assert.Equal("150", Assert.Single(scene.TakeBullets()).Power.ToString());
		scene.RunFrames(80);
		Call("SkillLaser", "OnClickSkill");
		Call("SkillMachineGun", "OnClickSkill");
		scene.RunFrames(220);
		// Distinct collapses every machine-gun bullet to one name and power pair, which must be a
		// tenth of Nasu's power.
		Assert.Equal(new[] { "MachineGunBullet(Clone) " + power * 0.1 }, scene.TakeBullets().Select((Bullet b) => $"{b.name} {b.Power}").Distinct());
		Assert.Contains("Sound stopped: se_20_machinegun_loop", TakeLog());
		Call("SkillCutter", "OnClickSkill");
		scene.RunFrames(40);
		Assert.Equal((power + 15).ToString(), scene.TakeBullets()[0].Power.ToString());
		Call("SkillPowerUp", "OnClickSkill");
		Call("SkillPointUp", "OnClickSkill");
		Call("SkillCritical", "OnClickSkill");
		PointManager.Instance.AddPoint(100);
		// While the buffs run, Nasu power shows 1.5 times its base, 100 added points count as 150
		// and the critical chance reads 0.1; after 620 more frames power and chance return to base
		// and 0.05.
		Assert.Equal($"{power * 1.5} 150 0.1", $"{Texts("UpgradeNasu")[1]} {PointManager.Instance.OwnPoint} {GameLogic.CriticalPercentage():0.##}");
		scene.RunFrames(620);
		Assert.Equal($"{power} 0.05", $"{Texts("UpgradeNasu")[1]} {GameLogic.CriticalPercentage():0.##}");
		Assert.Matches("ShintoAltar: Skill = True(.|\n)*ShintoAltar: Skill = False", TakeLog());
	}

	[Fact]
	public void CostumeAndHeadgearChangeTheirPowerUps()
	{
		Load(new GameData { costumeHeadgearId = 102, costumeLevelDictionary = { [2] = 3, [102] = 2, [103] = 1 } });
		// With headgear 102 the companions' sleeping magnification is 1; after switching to
		// costume 2, one frame, then headgear 103, it becomes 0.
		Assert.Equal(1f, GameLogic.SleepingDuringCompanionsPowerUpMagnification());
		Call("Player", "ChangeCostume", "2");
		scene.RunFrames(1);
		Call("Player", "ChangeCostume", "103");
		Assert.Equal("0.6 0.06 0", $"{GameLogic.PowerUpTotal(PowerUpCategory.PlayerPower):0.##} {GameLogic.CriticalPercentage():0.##} {GameLogic.SleepingDuringCompanionsPowerUpMagnification()}");
		Assert.True(scene.Find<Transform>("headband_hed(Clone)") && !scene.Find<Transform>("nightcap_hed(Clone)"));
	}

	[Fact]
	public void DozesWhenIdleInTheDefaultCostumeAndWakesOnAction()
	{
		Load(new GameData { costumeId = 2, costumeLevelDictionary = { [2] = 1 } });
		// In costume 2, 610 idle frames log no Sleep.
		scene.RunFrames(610);
		Assert.DoesNotContain("Sleep", TakeLog());
		Load(new GameData { costumeHeadgearId = 102, costumeLevelDictionary = { [102] = 2 }, companionLevelList = { 10 } });
		scene.RunFrames(610);
		// After dozing, the level-10 companion's power reads 20; one touch brings it back to 10.
		Assert.Equal("20", CompanionManager.Instance.GetCompanionsPower().ToString());
		scene.Touch(0, 868, 170);
		Assert.Equal("10", CompanionManager.Instance.GetCompanionsPower().ToString());
		Assert.Matches("SpriteAnimator: Sleep(.|\n)*Nasu: Sleep = False", TakeLog());
	}

	[Fact]
	public void SpeedAndRetreatEndingMachineGunAndLaser()
	{
		Load(new GameData { nasuLevel = 100 });
		Call("Player", "SpeedUp");
		Call("Player", "SpeedDown");
		// Regex.Matches needs these four log lines next to each other and in this order.
		Assert.Matches("se_11_dash\nSpriteAnimator: SpeedUp = True\nNasu: SpeedUp = True\nSpriteAnimator: SpeedUp = False", TakeLog());
		Call("SkillMachineGun", "OnClickSkill");
		Call("SkillLaser", "OnClickSkill");
		Call("Player", "BeginRetreat");
		// Retreat ends both running buffs and blocks actions until EndRetreat.
		Assert.False(scene.Find<Skill>("SkillMachineGun").IsUsingBuff || scene.Find<Skill>("SkillLaser").IsUsingBuff || scene.Player.IsActionable);
		Call("Player", "EndRetreat");
		Assert.True(scene.Player.IsActionable);
	}

	[Fact]
	public void BossAttackDefeatsAndRestartRestoresSkillsByLevel()
	{
		Load(new GameData { nasuLevel = 30, stage = 10 });
		scene.BossAttack();
		Assert.True(scene.Player.IsDead && !StageManager.Instance.IsPlaying);
		// Sending OnParticleSystemStopped to the hit effect removes it from the scene.
		scene.Find<ParticleEventReceiver>("BossAttackHitEffect(Clone)").SendMessage("OnParticleSystemStopped", null);
		Assert.Null(scene.Find<ParticleEventReceiver>("BossAttackHitEffect(Clone)"));
		Call("Player", "OnEndDefeat");
		Call("Player", "OnEndRestart");
		Assert.Matches("(?s)Main Camera: Shake.*se_12_player_down.*Player: Restart", TakeLog());
		scene.RunFrames(1);
		// Restart drops the stage from 10 to 9 and, at Nasu level 30, makes Critical ready but not
		// PowerUp, the same as at load.
		Assert.True(GameDataManager.GameData.stage == 9 && !scene.Player.IsDead && Ready("SkillCritical") && !Ready("SkillPowerUp"));
		// A second boss attack right after the restart does not kill the player.
		scene.BossAttack();
		Assert.False(scene.Player.IsDead);
	}

	[Fact]
	public void BeforeDeadStopsSkillsAndTapsUntilReset()
	{
		Load(new GameData { nasuLevel = 30 });
		Call("SkillCutter", "OnClickSkill");
		Call("Player", "DeadPrev");
		scene.Touch(0, 868, 170);
		// DeadPrev ends the Cutter buff and blocks skills and throws until ResetBeforeDead.
		Assert.False(scene.Find<Skill>("SkillCutter").IsUsingBuff || Ready("SkillCritical") || scene.TakeBullets().Count > 0);
		scene.Release(0);
		Call("Player", "ResetBeforeDead");
		scene.Touch(0, 868, 170);
		Assert.Single(scene.TakeBullets());
	}

	[Fact]
	public void StageAnimationsAndVoices()
	{
		Load(new GameData());
		foreach (string method in new[] { "Begin", "OnClear", "GetCompanion", "DeadBoss" })
		{
			Call("Player", method);
		}
		// Four calls must log exactly this sequence of animations, sounds and camera events.
		Assert.Matches("Player: Begin\nSpriteAnimator: Start\nSpriteAnimator: Glad\nSound: clear_01\nSound: se_10_throw_action\nSpriteAnimator: GetCompanion\nMain Camera: DeadBoss", TakeLog());
		scene.Player.IsGettingCompanion = true;
		Assert.False(scene.Player.IsActionable);
	}

	[Fact]
	public void Reincarnation()
	{
		Load(new GameData { nasuLevel = 42 });
		Call("Player", "Reincarnation");
		Assert.Equal("Lv.42", scene.Find<Text>("ReincarnationNasu").text);
		Assert.Contains("ReincarnationNasu: Reincarnation", TakeLog());
		Assert.False(scene.Player.IsActionable);
	}

	[Fact]
	public void ApplicationPauseFreesTheShotVoice()
	{
		Load(new GameData());
		Call("Player", "OnDownShot");
		scene.RunFrames(1);
		Call("Player", "OnDownShot");
		scene.Pause();
		scene.RunFrames(1);
		Call("Player", "OnDownShot");
		// Only two of the three OnDownShot calls log a shot_0 sound.
		Assert.Equal(2, Regex.Matches(TakeLog(), "shot_0").Count);
	}

	[Fact]
	public void StartRunsTypedCommands()
	{
		// Console input is replaced by three typed commands, and Program.Main runs them against
		// the temporary save folder; the output reaches the captured log.
		System.Console.SetIn(new StringReader("point 100\ntouch 0 868 170\nstate\n"));
		Program.Main(new[] { saveFolder });
		Assert.Matches("(?s)Points: 100.*Bullet x1: Bullet power 10.*UpgradeNasu: Lv.1 \\| 10 \\| 10 \\[buy\\]", TakeLog());
	}
}
