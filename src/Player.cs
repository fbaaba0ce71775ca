/*
 * Drives the player character: it turns touches, an on-screen shot button and an auto-tap mode
 * into thrown bullets, runs six skills and their upgrade panels, swaps costumes and headgear, and
 * tracks sleep, retreat, death and restart. Start restores saved levels and skill timers from
 * GameData, wires each Skill to its begin and end callbacks and each UpgradeSkill to a level-up
 * callback, and subscribes to GameLogic change events. Update gates all input on IsActionable,
 * advances the shot, sleep, auto-tap, cooldown and long-tap timers, and routes taps into FreeShot
 * or RandomShot, which both end in Shot. Stat bonuses from skills, sleep and costumes are added
 * and removed in pairs through GameLogic.PowerUp and PowerDown, keyed by executor and id.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using System;

public class Player : SingletonMonoBehaviour<Player>
{
	/// <summary>
	/// Voice clip lists; each use picks one entry at random with RandomChoose, so a list is
	/// expected to hold at least one entry.
	/// </summary>
	[SerializeField]
	private string[] voiceListShot;

	[SerializeField]
	private string[] voiceListCriticalShot;

	[SerializeField]
	private string[] voiceListSkill;

	[SerializeField]
	private string[] voiceListDamage;

	[SerializeField]
	private string[] voiceListRetreat;

	[SerializeField]
	private string[] voiceListClear;

	/// <summary>
	/// Repeat period of long-tap shots, in seconds, once the first long-tap shot has fired; see the
	/// long-tap block in Update.
	/// </summary>
	[SerializeField]
	private float shotInterval = 0.25f;

	/// <summary>
	/// Extra hold time before the first long-tap shot, so with the defaults the first automatic
	/// shot comes 0.95 s after the touch.
	/// </summary>
	[SerializeField]
	private float longTapInterval = 0.7f;

	/// <summary>
	/// Minimum gap between shots from direct taps or the shot button; taps inside this gap still
	/// count as held fingers but fire nothing.
	/// </summary>
	[SerializeField]
	private float cooldownTime = 0.05f;

	/// <summary>
	/// Period of auto-tap shots; Update fires at most one per frame and carries the remainder into
	/// the next period.
	/// </summary>
	[SerializeField]
	private float autoTapInterval = 0.1f;

	/// <summary>
	/// Shared launch settings for normal shots; RandomShot and FreeShot overwrite its Velocity
	/// direction and RandomAngle before every Shot, keeping the speed.
	/// </summary>
	[SerializeField]
	private BulletInitializeInfo bulletInitializeInfoNormal;

	[SerializeField]
	private Bullet bulletPrefab;

	[SerializeField]
	private Bullet criticalBulletPrefab;

	[SerializeField]
	private BulletInitializeInfo bulletInitializeInfoLaser;

	[SerializeField]
	private Bullet laserPrefab;

	[SerializeField]
	private BulletInitializeInfo bulletInitializeInfoMachineGun;

	[SerializeField]
	private float machineGunInterval = 0.01f;

	[SerializeField]
	private Bullet machineGunBulletPrefab;

	/// <summary>
	/// Cutter launch settings; BeginSkillCutter rewrites Velocity on every cutter but keeps its
	/// magnitude.
	/// </summary>
	[SerializeField]
	private BulletInitializeInfo bulletInitializeInfoCutter;

	[SerializeField]
	private float cutterDelay = 1f;

	[SerializeField]
	private float cutterInterval = 1f;

	[SerializeField]
	private Bullet cutterBulletPrefab;

	[SerializeField]
	private Bullet cutterBulletPrefabIOS;

	[SerializeField]
	private GameObject reinforceEffectPrefab;

	[SerializeField]
	private ParticleEventReceiver bossAttackHitEffectPrefab;

	[SerializeField]
	private EventSystem eventSystem;

	[SerializeField]
	private Animator cameraAnimator;

	[SerializeField]
	private Animator animator;

	[SerializeField]
	private Animator spriteAnimator;

	[SerializeField]
	private Transform sleepTransform;

	[SerializeField]
	private Upgrade upgradeNasu;

	[SerializeField]
	private Skill buffSkillPowerUp;

	[SerializeField]
	private UpgradeSkill upgradePowerUp;

	[SerializeField]
	private GameObject skillEffectPowerUp;

	[SerializeField]
	private Skill buffSkillPointUp;

	[SerializeField]
	private UpgradeSkill upgradePointUp;

	[SerializeField]
	private GameObject skillEffectPointUp;

	[SerializeField]
	private Skill skillMachineGun;

	[SerializeField]
	private UpgradeSkill upgradeMachineGun;

	[SerializeField]
	private GameObject[] skillEffectMussleFlashArray;

	[SerializeField]
	private Skill skillLaser;

	[SerializeField]
	private UpgradeSkill upgradeLaser;

	[SerializeField]
	private Skill skillCutter;

	[SerializeField]
	private UpgradeSkill upgradeCutter;

	[SerializeField]
	private GameObject skillEffectCutterLaunch;

	[SerializeField]
	private GameObject skillEffectCutterLaunchIOS;

	[SerializeField]
	private Skill buffSkillCritical;

	[SerializeField]
	private UpgradeSkill upgradeCritical;

	[SerializeField]
	private GaugeX[] hpGaugeArray;

	[SerializeField]
	private UpCountToggleGroup upCountToggleGroup;

	[SerializeField]
	private ShintoAltarManager shintoAltarManager;

	[SerializeField]
	private Nasu nasu;

	[SerializeField]
	private ReincarnationNasu reincarnationNasu;

	/// <summary>
	/// Reused for every UI raycast in CheckShotTap and cleared before each use.
	/// </summary>
	private List<RaycastResult> raycastResults = new List<RaycastResult>();

	/// <summary>
	/// Pointers currently held on the play area: touch finger ids from Update plus a single -1
	/// entry for the shot button handled by OnDownShot and OnUpShot.
	/// </summary>
	private List<int> tapFingerIdList = new List<int>();

	/// <summary>
	/// Cleared when a second pointer is added, which stops long-tap fire until every pointer has
	/// been lifted.
	/// </summary>
	private bool isLongTappable = true;

	/// <summary>
	/// Set by DeadPrev for the stretch before Dead or ResetBeforeDead, during which IsActionable is
	/// false.
	/// </summary>
	private bool isBeforeDead;

	private bool isDead;

	private bool isRetreating;

	private float longTapTimer;

	private float cooldownTimer;

	private bool isReincarnationing;

	private Coroutine machineGunCoroutine;

	private Coroutine cutterCoroutine;

	private List<CriticalData> criticalDataList = new List<CriticalData>();

	/// <summary>
	/// Cache of critical-hit sprites by CriticalData id, so each sprite is loaded only once.
	/// </summary>
	private Dictionary<int, Sprite> criticalSpliteDictionary = new Dictionary<int, Sprite>();

	/// <summary>
	/// Used only for the weighted pick of a CriticalData entry; other randomness in this class
	/// comes from UnityEngine.Random.
	/// </summary>
	private System.Random random = new System.Random();

	private bool isEnableAutoTap;

	private float autoTapTimer;

	private float sleepTimer;

	private bool isGettingCompanion;

	private float shotIntervalTimer;

	/// <summary>
	/// Body costume and body and headgear data currently applied; the data fields record which
	/// costume bonus is active so it can be removed on the next change.
	/// </summary>
	private Costume costume;

	private CostumeData costumeData;

	private CostumeData headgearData;

	private bool isUsingSkillPointUp;

	/// <summary>
	/// Stops a new shot voice from starting while one is still playing; cleared by the voice
	/// completion callback or on application pause.
	/// </summary>
	private bool isPlayingShotVoice;

	public Animator SpriteAnimator
	{
		get
		{
			return spriteAnimator;
		}
	}

	public Transform NasuTransform
	{
		get
		{
			return nasu.transform;
		}
	}

	public bool IsDead
	{
		get
		{
			return isDead;
		}
	}

	/// <summary>
	/// Sleep starts once sleepTimer reaches Const.SleepTime; Update stops advancing the timer past
	/// that point and ResetSleep sets it back to zero.
	/// </summary>
	private bool IsSleeping
	{
		get
		{
			return sleepTimer >= Const.SleepTime;
		}
	}

	public bool IsChangableCostume
	{
		get
		{
			return IsActionable;
		}
	}

	/// <summary>
	/// All player input, shots and costume changes require this; any of reincarnation, death, the
	/// pre-death state, retreat or companion pickup blocks it.
	/// </summary>
	public bool IsActionable
	{
		get
		{
			return !isReincarnationing && !isDead && !isBeforeDead && !isRetreating && !isGettingCompanion;
		}
	}

	/// <summary>
	/// Setting it to true also drops every held pointer so no long-tap continues through the
	/// companion pickup.
	/// </summary>
	public bool IsGettingCompanion
	{
		set
		{
			isGettingCompanion = value;
			if (isGettingCompanion)
			{
				OnResetTapping();
			}
		}
	}

	public bool IsUsingSkillPointUp
	{
		get
		{
			return isUsingSkillPointUp;
		}
	}

	private void Awake()
	{
		// The setup below runs only when CheckInstance() returns false.
		if (!CheckInstance())
		{
			foreach (GaugeX hpGauge in hpGaugeArray)
			{
				// Each HP gauge starts at 1, the full value.
				hpGauge.Initialize(1f);
			}
			// When the sleep-time companion bonus changes while already asleep, the bonus is
			// reapplied with Overwrite so the new magnification takes effect without waiting for
			// the next sleep.
			GameLogic.OnUpdateSleepingDuringCompanionsPowerUpMagnification = delegate
			{
				if (IsSleeping)
				{
					float magnification = GameLogic.SleepingDuringCompanionsPowerUpMagnification();
					if (magnification > 0f)
					{
						GameLogic.PowerUp(PowerUpExecutor.Player, 1, PowerUpState.Overwrite, PowerUpCategory.CompanionsPower, GameLogic.SleepingDuringCompanionsPowerUpMagnification());
					}
				}
			};
		}
	}

	private void Start()
	{
		// The critical table must be loaded before any Shot, since Shot picks from it on every
		// critical hit.
		criticalDataList = SingletonMonoBehaviour<SpreadsheetDataManager>.Instance.GetBaseDataList<CriticalData>(Const.CriticalDataSheet);
		GameData gameData = GameDataManager.GameData;
		// Applies the saved body costume first; with isInitialize true this also builds the saved
		// headgear on the new body.
		ChangeCostume(gameData.costumeId, true);
		// Each skill resumes from its saved SkillPlayData when one exists under its ID, otherwise
		// from a fresh one; the same pattern repeats for all six skills below.
		SkillPlayData skillPlayData = (gameData.skillPlayDataDictionary.ContainsKey(buffSkillPowerUp.ID) ? gameData.skillPlayDataDictionary[buffSkillPowerUp.ID] : new SkillPlayData());
		buffSkillPowerUp.Initialize(skillPlayData, GameLogic.SkillPowerUpEffectiveTime(), BeginBuffSkillPowerUp, EndBuffSkillPowerUp);
		// The level-up callback receives isInitialize true for the setup pass, so the reinforce
		// effect and sound play only on real upgrades by the player.
		upgradePowerUp.Initialize(buffSkillPowerUp.ID, gameData.buffSkillPowerUpLevel, GameLogic.PlayerBuffSkillPowerUp, GameLogic.PlayerBuffSkillPowerUpCost, delegate(bool isInitialize, int fromLevel, int toLevel, InfiniteFloat status)
		{
			if (!isInitialize)
			{
				InstantiateReinforceEffect();
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_03_skill_up");
			}
		});
		upgradePowerUp.SetLevelLock(Const.SkillLockLevelPowerUp);
		// Every upgrade panel subscribes to cost changes and rechecks whether the current points
		// can pay for its next step.
		GameLogic.OnUpdatePlayerUpgradeCost += delegate
		{
			upgradePowerUp.UpdateUI();
			upgradePowerUp.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		};
		GameLogic.OnUpdateSkillPowerUpEffectiveTime += delegate
		{
			buffSkillPowerUp.UpdateEffectiveTime(GameLogic.SkillPowerUpEffectiveTime());
		};
		skillPlayData = (gameData.skillPlayDataDictionary.ContainsKey(buffSkillPointUp.ID) ? gameData.skillPlayDataDictionary[buffSkillPointUp.ID] : new SkillPlayData());
		buffSkillPointUp.Initialize(skillPlayData, Const.SkillPointUpEffectiveTime, BeginBuffSkillPointUp, EndBuffSkillPointUp);
		upgradePointUp.Initialize(buffSkillPointUp.ID, gameData.buffSkillPointUpLevel, GameLogic.PlayerBuffSkillPointUp, GameLogic.PlayerBuffSkillPointUpCost, delegate(bool isInitialize, int fromLevel, int toLevel, InfiniteFloat status)
		{
			if (!isInitialize)
			{
				InstantiateReinforceEffect();
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_03_skill_up");
			}
		});
		upgradePointUp.SetLevelLock(Const.SkillLockLevelPointUp);
		GameLogic.OnUpdatePlayerUpgradeCost += delegate
		{
			upgradePointUp.UpdateUI();
			upgradePointUp.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		};
		GameLogic.OnUpdateSkillPointUp += delegate
		{
			upgradePointUp.UpdateUI();
		};
		skillPlayData = (gameData.skillPlayDataDictionary.ContainsKey(skillMachineGun.ID) ? gameData.skillPlayDataDictionary[skillMachineGun.ID] : new SkillPlayData());
		skillMachineGun.Initialize(skillPlayData, Const.SkillMachineGunEffectiveTime, BeginSkillMachineGun, EndSkillMachineGun);
		upgradeMachineGun.Initialize(skillMachineGun.ID, gameData.skillMachineGunLevel, GameLogic.PlayerSkillMachineGun, GameLogic.PlayerSkillMachineGunCost, delegate(bool isInitialize, int fromLevel, int toLevel, InfiniteFloat status)
		{
			if (!isInitialize)
			{
				InstantiateReinforceEffect();
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_03_skill_up");
			}
		});
		upgradeMachineGun.SetLevelLock(Const.SkillLockLevelMachineGun);
		GameLogic.OnUpdatePlayerUpgradeCost += delegate
		{
			upgradeMachineGun.UpdateUI();
			upgradeMachineGun.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		};
		GameLogic.OnUpdateSkillMachineGun += delegate
		{
			upgradeMachineGun.UpdateUI();
		};
		skillPlayData = (gameData.skillPlayDataDictionary.ContainsKey(skillLaser.ID) ? gameData.skillPlayDataDictionary[skillLaser.ID] : new SkillPlayData());
		// The laser has no effective time and only a single callback, so it fires one beam per use
		// instead of running between begin and end callbacks.
		skillLaser.Initialize(skillPlayData, SkillLaserShot);
		upgradeLaser.Initialize(skillLaser.ID, gameData.skillLaserLevel, GameLogic.PlayerSkillLaser, GameLogic.PlayerSkillLaserCost, delegate(bool isInitialize, int fromLevel, int toLevel, InfiniteFloat status)
		{
			if (!isInitialize)
			{
				InstantiateReinforceEffect();
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_03_skill_up");
			}
		});
		upgradeLaser.SetLevelLock(Const.SkillLockLevelLaser);
		GameLogic.OnUpdatePlayerUpgradeCost += delegate
		{
			upgradeLaser.UpdateUI();
			upgradeLaser.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		};
		GameLogic.OnUpdateSkillLaser += delegate
		{
			upgradeLaser.UpdateUI();
		};
		skillPlayData = (gameData.skillPlayDataDictionary.ContainsKey(skillCutter.ID) ? gameData.skillPlayDataDictionary[skillCutter.ID] : new SkillPlayData());
		skillCutter.Initialize(skillPlayData, Const.SkillCutterEffectiveTime, BeginSkillCutter, EndSkillCutter);
		upgradeCutter.Initialize(skillCutter.ID, gameData.skillCutterLevel, GameLogic.PlayerSkillCutter, GameLogic.PlayerSkillCutterCost, delegate(bool isInitialize, int fromLevel, int toLevel, InfiniteFloat status)
		{
			if (!isInitialize)
			{
				InstantiateReinforceEffect();
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_03_skill_up");
			}
		});
		upgradeCutter.SetLevelLock(Const.SkillLockLevelCutter);
		GameLogic.OnUpdatePlayerUpgradeCost += delegate
		{
			upgradeCutter.UpdateUI();
			upgradeCutter.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		};
		GameLogic.OnUpdateSkillCutter += delegate
		{
			upgradeCutter.UpdateUI();
		};
		skillPlayData = (gameData.skillPlayDataDictionary.ContainsKey(buffSkillCritical.ID) ? gameData.skillPlayDataDictionary[buffSkillCritical.ID] : new SkillPlayData());
		buffSkillCritical.Initialize(skillPlayData, GameLogic.SkillCriticalUpEffectiveTime(), BeginBuffSkillCritical, EndBuffSkillCritical);
		upgradeCritical.Initialize(buffSkillCritical.ID, gameData.buffSkillCriticalLevel, GameLogic.PlayerBuffSkillCritical, GameLogic.PlayerBuffSkillCriticalCost, delegate(bool isInitialize, int fromLevel, int toLevel, InfiniteFloat status)
		{
			if (!isInitialize)
			{
				InstantiateReinforceEffect();
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_03_skill_up");
			}
		});
		upgradeCritical.SetLevelLock(Const.SkillLockLevelCritical);
		// Critical is the only upgrade here with a level cap in addition to its unlock level.
		upgradeCritical.SetLevelLimit(Const.UpgradeCriticalLevelLimit);
		GameLogic.OnUpdatePlayerUpgradeCost += delegate
		{
			upgradeCritical.UpdateUI();
			upgradeCritical.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		};
		GameLogic.OnUpdateSkillCriticalUpEffectiveTime += delegate
		{
			buffSkillCritical.UpdateEffectiveTime(GameLogic.SkillCriticalUpEffectiveTime());
		};
		// Nasu is set up last because its callback unlocks the other upgrades and enables or
		// disables the six skills set up above.
		upgradeNasu.Initialize(1, gameData.nasuLevel, GameLogic.PlayerAttack, GameLogic.PlayerAttackCost, delegate(bool isInitialize, int fromLevel, int toLevel, InfiniteFloat status)
		{
			// On the setup pass the nasu returns to its default look and every skill starts
			// disabled; the threshold checks below then enable those that the saved level has
			// reached.
			if (isInitialize)
			{
				nasu.Upgrade(NasuState.Default, false);
				skillCutter.SetInteractable(false, true);
				buffSkillPointUp.SetInteractable(false, true);
				buffSkillCritical.SetInteractable(false, true);
				buffSkillPowerUp.SetInteractable(false, true);
				skillMachineGun.SetInteractable(false, true);
				skillLaser.SetInteractable(false, true);
			}
			else if (fromLevel == 1 && toLevel > 1 && SingletonMonoBehaviour<TutorialManager>.Instance.Type == TutorialType.UpgradeNasuUpgradeButton)
			{
				SingletonMonoBehaviour<TutorialManager>.Instance.ShowGuid(TutorialType.UpgradeNasuMenuCloseButton);
			}
			// Each block runs only when this change crosses its threshold, so a multi-level step
			// such as level 1 to 10 with an up count of 10 can unlock several skills in one call,
			// in the order written here.
			if (toLevel >= Const.SkillLockLevelCutter && fromLevel < Const.SkillLockLevelCutter)
			{
				upgradeCutter.Unlock();
				// MaxNasuLevel still holds the old maximum here because ReplaceMaxStatistics runs
				// after all the threshold blocks, so this is true only on a live upgrade that
				// reaches this threshold for the first time.
				bool hideEffect = !isInitialize && SingletonMonoBehaviour<StatisticsManager>.Instance.GetStatisticsInt(StatisticsCategory.MaxNasuLevel) < Const.SkillLockLevelCutter;
				nasu.Upgrade(NasuState.Cutter, hideEffect);
				skillCutter.SetInteractable(true, isInitialize);
			}
			if (toLevel >= Const.SkillLockLevelPointUp && fromLevel < Const.SkillLockLevelPointUp)
			{
				upgradePointUp.Unlock();
				bool hideEffect = !isInitialize && SingletonMonoBehaviour<StatisticsManager>.Instance.GetStatisticsInt(StatisticsCategory.MaxNasuLevel) < Const.SkillLockLevelPointUp;
				nasu.Upgrade(NasuState.PointUp, hideEffect);
				buffSkillPointUp.SetInteractable(true, isInitialize);
			}
			if (toLevel >= Const.SkillLockLevelCritical && fromLevel < Const.SkillLockLevelCritical)
			{
				upgradeCritical.Unlock();
				bool hideEffect = !isInitialize && SingletonMonoBehaviour<StatisticsManager>.Instance.GetStatisticsInt(StatisticsCategory.MaxNasuLevel) < Const.SkillLockLevelCritical;
				nasu.Upgrade(NasuState.Critical, hideEffect);
				buffSkillCritical.SetInteractable(true, isInitialize);
				shintoAltarManager.UpdateSkillLevel(1);
			}
			if (toLevel >= Const.SkillLockLevelPowerUp && fromLevel < Const.SkillLockLevelPowerUp)
			{
				upgradePowerUp.Unlock();
				bool hideEffect = !isInitialize && SingletonMonoBehaviour<StatisticsManager>.Instance.GetStatisticsInt(StatisticsCategory.MaxNasuLevel) < Const.SkillLockLevelPowerUp;
				nasu.Upgrade(NasuState.PowerUp, hideEffect);
				buffSkillPowerUp.SetInteractable(true, isInitialize);
			}
			if (toLevel >= Const.SkillLockLevelMachineGun && fromLevel < Const.SkillLockLevelMachineGun)
			{
				upgradeMachineGun.Unlock();
				bool hideEffect = !isInitialize && SingletonMonoBehaviour<StatisticsManager>.Instance.GetStatisticsInt(StatisticsCategory.MaxNasuLevel) < Const.SkillLockLevelMachineGun;
				nasu.Upgrade(NasuState.MachineGun, hideEffect);
				skillMachineGun.SetInteractable(true, isInitialize);
			}
			if (toLevel >= Const.SkillLockLevelLaser && fromLevel < Const.SkillLockLevelLaser)
			{
				upgradeLaser.Unlock();
				bool hideEffect = !isInitialize && SingletonMonoBehaviour<StatisticsManager>.Instance.GetStatisticsInt(StatisticsCategory.MaxNasuLevel) < Const.SkillLockLevelLaser;
				nasu.Upgrade(NasuState.Laser, hideEffect);
				skillLaser.SetInteractable(true, isInitialize);
			}
			// Must stay after the threshold blocks, since they read the previous maximum.
			SingletonMonoBehaviour<StatisticsManager>.Instance.ReplaceMaxStatistics(StatisticsCategory.MaxNasuLevel, toLevel);
			reincarnationNasu.UpdateLevel(toLevel);
			if (!isInitialize)
			{
				InstantiateReinforceEffect();
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_03_skill_up");
			}
		});
		GameLogic.OnUpdatePlayerAttack += upgradeNasu.UpdateUI;
		GameLogic.OnUpdatePlayerUpgradeCost += delegate
		{
			upgradeNasu.UpdateUI();
			upgradeNasu.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		};
		// Restores the saved up count choice, one step by default; the toggle group reports later
		// changes to ChangeUpgradeUpCount.
		UpCountType upCountType = DataManager.LoadOrDefault(Const.PlayerUpCountTag, UpCountType.One);
		upCountToggleGroup.Initialize(upCountType, ChangeUpgradeUpCount);
		SingletonMonoBehaviour<SpecialItemManager>.Instance.OnCheckSkill();
	}

	public int GetNasuLevel()
	{
		return upgradeNasu.Level;
	}

	public InfiniteFloat GetNasuPower()
	{
		return upgradeNasu.GetStatus();
	}

	/// <summary>
	/// Saves the new up count and applies it to all seven upgrade panels, refreshing each label and
	/// rechecking affordability against the points currently owned.
	/// </summary>
	private void ChangeUpgradeUpCount(UpCountType upCountType)
	{
		DataManager.Save(Const.PlayerUpCountTag, upCountType);
		int upCount = upCountType.ToUpCount();
		upgradeNasu.SetUpCount(upCount);
		upgradeNasu.UpdateUI();
		upgradeNasu.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		upgradePowerUp.SetUpCount(upCount);
		upgradePowerUp.UpdateUI();
		upgradePowerUp.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		upgradePointUp.SetUpCount(upCount);
		upgradePointUp.UpdateUI();
		upgradePointUp.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		upgradeMachineGun.SetUpCount(upCount);
		upgradeMachineGun.UpdateUI();
		upgradeMachineGun.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		upgradeLaser.SetUpCount(upCount);
		upgradeLaser.UpdateUI();
		upgradeLaser.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		upgradeCutter.SetUpCount(upCount);
		upgradeCutter.UpdateUI();
		upgradeCutter.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
		upgradeCritical.SetUpCount(upCount);
		upgradeCritical.UpdateUI();
		upgradeCritical.CheckUpgrade(SingletonMonoBehaviour<PointManager>.Instance.OwnPoint);
	}

	private void SkillLaserShot()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListSkill.RandomChoose());
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_22_beam_attack");
		ResetSleep();
		spriteAnimator.SetTrigger("Skill");
		// The beam is parented to the player so it moves with the character for its lifetime.
		Bullet bullet = SingletonMonoBehaviour<BulletManager>.Instance.CreateBullet(laserPrefab, transform.position);
		bullet.transform.parent = transform;
		// Laser damage scales with companion power times the laser upgrade, not with the nasu
		// attack.
		InfiniteFloat power = SingletonMonoBehaviour<CompanionManager>.Instance.GetCompanionsPower() * upgradeLaser.GetStatus();
		bullet.Initialize(power, bulletInitializeInfoLaser);
		SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.Skill);
		SingletonMonoBehaviour<MissionManager>.Instance.AddMissionCount(MissionCategory.SkillLaser);
		nasu.SkillLaser();
	}

	private void BeginBuffSkillPointUp()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListSkill.RandomChoose());
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_19_skill_power_up");
		ResetSleep();
		spriteAnimator.SetTrigger("Skill");
		// Overwrite with executor PlayerSkill and id 1 keeps at most one point-up bonus active;
		// EndBuffSkillPointUp removes it with the same key.
		GameLogic.PowerUp(PowerUpExecutor.PlayerSkill, 1, PowerUpState.Overwrite, PowerUpCategory.EnemyDamagePoint, upgradePointUp.GetStatus().ToFloat());
		skillEffectPointUp.SetActive(true);
		SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.Skill);
		SingletonMonoBehaviour<MissionManager>.Instance.AddMissionCount(MissionCategory.SkillPointUp);
		isUsingSkillPointUp = true;
	}

	private void EndBuffSkillPointUp()
	{
		isUsingSkillPointUp = false;
		GameLogic.PowerDown(PowerUpExecutor.PlayerSkill, 1, PowerUpCategory.EnemyDamagePoint);
		skillEffectPointUp.SetActive(false);
	}

	private void BeginBuffSkillPowerUp()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListSkill.RandomChoose());
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_19_skill_power_up");
		ResetSleep();
		spriteAnimator.SetTrigger("Skill");
		GameLogic.PowerUp(PowerUpExecutor.PlayerSkill, 1, PowerUpState.Overwrite, PowerUpCategory.PlayerPower, upgradePowerUp.GetStatus().ToFloat());
		skillEffectPowerUp.SetActive(true);
		SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.Skill);
		SingletonMonoBehaviour<MissionManager>.Instance.AddMissionCount(MissionCategory.SkillPowerUp);
	}

	private void EndBuffSkillPowerUp()
	{
		GameLogic.PowerDown(PowerUpExecutor.PlayerSkill, 1, PowerUpCategory.PlayerPower);
		skillEffectPowerUp.SetActive(false);
	}

	private void BeginSkillMachineGun()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListSkill.RandomChoose());
		// The loop sound started here is stopped by name in EndSkillMachineGun.
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySELoop("Sounds/SE/se_20_machinegun_loop");
		ResetSleep();
		spriteAnimator.SetTrigger("Skill");
		foreach (GameObject muzzleFlash in skillEffectMussleFlashArray)
		{
			muzzleFlash.SetActive(true);
		}
		// The coroutine handle is kept so EndSkillMachineGun can stop the firing timer when the
		// skill ends early or on time.
		machineGunCoroutine = this.CallTimer(skillMachineGun.EffectiveTime, machineGunInterval, delegate
		{
			foreach (GameObject muzzleFlash in skillEffectMussleFlashArray)
			{
				// Power is read on every tick, so an upgrade bought during the skill applies to
				// the following bullets; each muzzle flash object spawns one bullet per tick.
				InfiniteFloat power = upgradeNasu.GetStatus() * upgradeMachineGun.GetStatus();
				Bullet bullet = SingletonMonoBehaviour<BulletManager>.Instance.CreateBullet(machineGunBulletPrefab, muzzleFlash.transform.position);
				bullet.Initialize(power, bulletInitializeInfoMachineGun);
			}
		});
		SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.Skill);
		SingletonMonoBehaviour<MissionManager>.Instance.AddMissionCount(MissionCategory.SkillMachineGun);
		nasu.SkillMachineGun();
	}

	private void EndSkillMachineGun()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.StopSELoop("Sounds/SE/se_20_machinegun_loop");
		this.SafeStopCoroutine(machineGunCoroutine);
		foreach (GameObject muzzleFlash in skillEffectMussleFlashArray)
		{
			muzzleFlash.SetActive(false);
		}
	}

	private void BeginSkillCutter()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListSkill.RandomChoose());
		ResetSleep();
		spriteAnimator.SetTrigger("Skill");
		skillEffectCutterLaunch.SetActive(true);
		// angle is a full turn in radians; randomAngle fixes a base direction for this activation
		// and each cutter adds up to 0.6 of a turn to it.
		float angle = (float)Math.PI * 2f;
		float randomAngle = UnityEngine.Random.Range(0f, angle);
		float cutterSpeed = bulletInitializeInfoCutter.Velocity.magnitude;
		// Fallback target, the world point (3, 0), used until an attackable enemy is found; later
		// ticks keep the last target found.
		Vector2 targetPosition = Vector2.right * 3f;
		// Power is fixed when the skill begins, as nasu attack plus companion power times the
		// cutter upgrade.
		InfiniteFloat power = (upgradeNasu.GetStatus() + SingletonMonoBehaviour<CompanionManager>.Instance.GetCompanionsPower()) * upgradeCutter.GetStatus();
		// The handle is replaced by the inner timer once the delay ends, so EndSkillCutter stops
		// whichever of the two is running.
		cutterCoroutine = this.CallWaitForSeconds(cutterDelay, delegate
		{
			cutterCoroutine = this.CallTimer(skillCutter.EffectiveTime, cutterInterval, delegate(int count)
			{
				EnemyParent enemyParent = SingletonMonoBehaviour<EnemyManager>.Instance.GetAttackableEnemy(transform.position);
				if (enemyParent != null)
				{
					targetPosition = enemyParent.transform.position;
				}
				float cutterAngle = angle + randomAngle + UnityEngine.Random.Range(0f, angle * 0.6f);
				// Velocity keeps the speed read at skill start and only turns, so the magnitude
				// stays constant across cutters.
				bulletInitializeInfoCutter.Velocity = (Vector2.up * cutterSpeed).RotateRad(cutterAngle);
				// The cutter spawns 9 to 15 units back along its flight line so it passes through
				// the target point; e.g. with a target at (3, 0) and a velocity pointing straight
				// up, it starts between (3, -15) and (3, -9).
				Vector3 position = targetPosition - bulletInitializeInfoCutter.Velocity.normalized * UnityEngine.Random.Range(9f, 15f);
				Bullet bullet = SingletonMonoBehaviour<BulletManager>.Instance.CreateBullet(cutterBulletPrefab, position);
				// Removes any trail points so no streak is drawn from wherever the bullet object
				// was before being placed.
				bullet.transform.FindChildComponent(delegate(TrailRenderer tr)
				{
					tr.Clear();
				});
				bullet.Initialize(power, bulletInitializeInfoCutter);
			});
		});
		SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.Skill);
		SingletonMonoBehaviour<MissionManager>.Instance.AddMissionCount(MissionCategory.SkillCutter);
	}

	private void EndSkillCutter()
	{
		this.SafeStopCoroutine(cutterCoroutine);
	}

	private void BeginBuffSkillCritical()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListSkill.RandomChoose());
		ResetSleep();
		spriteAnimator.SetTrigger("Skill");
		GameLogic.PowerUp(PowerUpExecutor.PlayerSkill, 1, PowerUpState.Overwrite, PowerUpCategory.Critical, upgradeCritical.GetStatus().ToFloat());
		SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.Skill);
		SingletonMonoBehaviour<MissionManager>.Instance.AddMissionCount(MissionCategory.SkillCritical);
		// The altar manager is told about the critical skill so it can follow the buff's start and
		// end.
		shintoAltarManager.BeginSkill();
	}

	private void EndBuffSkillCritical()
	{
		shintoAltarManager.EndSkill();
		GameLogic.PowerDown(PowerUpExecutor.PlayerSkill, 1, PowerUpCategory.Critical);
	}

	private void InstantiateReinforceEffect()
	{
		Instantiate(reinforceEffectPrefab, transform);
	}

	public void ChangeCostume(int id, bool isInitialize = false)
	{
		// The id must be present in the costume sheet, since the found entry is used directly;
		// headgear entries go to the headgear path and all others replace the body.
		CostumeData data = SingletonMonoBehaviour<SpreadsheetDataManager>.Instance.GetBaseDataList<CostumeData>(Const.CostumeDataSheet).Find((CostumeData d) => d.id == id);
		if (data.isHeadgear)
		{
			ChangeCostumeHeadgear(data, isInitialize);
		}
		else
		{
			ChangeCostume(data, isInitialize);
		}
	}

	private void ChangeCostume(CostumeData data, bool isInitialize)
	{
		ResetSleep();
		// The sprite animator object is hidden while the body prefab is swapped and shown again
		// once the new body is in place.
		ResumeAnimator.RestoreAnimator(spriteAnimator.gameObject);
		spriteAnimator.gameObject.SetActive(false);
		GameData gameData = GameDataManager.GameData;
		Transform costumeParent = spriteAnimator.transform;
		Costume prefab = Resources.Load<Costume>($"Costumes/{data.folderName}/jk_Overall");
		// On startup the body is built at once; on a live change the old body is destroyed and the
		// new one is built a frame later, because Unity removes destroyed objects only at the end
		// of the frame.
		if (isInitialize)
		{
			costume = Instantiate(prefab, costumeParent);
			// Strips the "(Clone)" suffix so the instance carries the prefab's name.
			costume.name = costume.name.Replace("(Clone)", string.Empty);
			costume.transform.localPosition = prefab.transform.localPosition;
			spriteAnimator.gameObject.SetActive(true);
			// The headgear lives under the body's HeadgearPivot, so it is rebuilt on every new
			// body from the saved headgear id.
			ChangeCostume(GameDataManager.GameData.costumeHeadgearId, isInitialize);
		}
		else
		{
			if (costume != null)
			{
				Destroy(costume.gameObject);
			}
			sleepTransform.gameObject.SetActive(false);
			this.CallWaitForOneFrame(delegate
			{
				costume = Instantiate(prefab, costumeParent);
				costume.name = costume.name.Replace("(Clone)", string.Empty);
				costume.transform.localPosition = prefab.transform.localPosition;
				spriteAnimator.gameObject.SetActive(true);
				ChangeCostume(GameDataManager.GameData.costumeHeadgearId, isInitialize);
			});
		}
		// Removes the previous body bonus only when switching to a different costume that had a
		// bonus category.
		if (costumeData != null && costumeData.id != data.id && costumeData.powerUpCategory != PowerUpCategory.None)
		{
			GameLogic.PowerDown(PowerUpExecutor.Costume, costumeData.id, costumeData.powerUpCategory);
		}
		// Picking the same costume rebuilds the visuals above but returns here so its bonus is not
		// applied twice.
		if (costumeData != null && costumeData.id == data.id)
		{
			return;
		}
		if (data.powerUpCategory != PowerUpCategory.None)
		{
			// The costume id must have an entry in costumeLevelDictionary; the bonus is
			// GameLogic.Costume at that level, applied with Overwrite under executor Costume and
			// the costume id.
			int level = gameData.costumeLevelDictionary[data.id];
			float multi = GameLogic.Costume(data, level).ToFloat();
			GameLogic.PowerUp(PowerUpExecutor.Costume, data.id, PowerUpState.Overwrite, data.powerUpCategory, multi);
		}
		costumeData = data;
	}

	private void ChangeCostumeHeadgear(CostumeData data, bool isInitialize)
	{
		ResetSleep();
		if (!isInitialize)
		{
			spriteAnimator.SetTrigger("ResetSleep");
		}
		// At most one headgear instance is kept: the first child of the pivot is removed before
		// the new one is added.
		if (costume.HeadgearPivot.childCount > 0)
		{
			Destroy(costume.HeadgearPivot.GetChild(0).gameObject);
		}
		Transform headgearPrefab = Resources.Load<Transform>($"Costumes/{data.folderName}/{data.folderName}_hed");
		Instantiate(headgearPrefab, costume.HeadgearPivot);
		// Bonus handling mirrors the body path, under executor Headgear, so body and headgear
		// bonuses are tracked apart.
		if (headgearData != null && headgearData.id != data.id && headgearData.powerUpCategory != PowerUpCategory.None)
		{
			GameLogic.PowerDown(PowerUpExecutor.Headgear, headgearData.id, headgearData.powerUpCategory);
		}
		if (headgearData != null && headgearData.id == data.id)
		{
			return;
		}
		if (data.powerUpCategory != PowerUpCategory.None)
		{
			int level = GameDataManager.GameData.costumeLevelDictionary[data.id];
			float multi = GameLogic.Costume(data, level).ToFloat();
			GameLogic.PowerUp(PowerUpExecutor.Headgear, data.id, PowerUpState.Overwrite, data.powerUpCategory, multi);
		}
		headgearData = data;
	}

	public void SpeedUp(bool isFastEnemyDestroyed = false)
	{
		// The dash sound is skipped when the speed-up comes from a destroyed fast enemy.
		if (!isFastEnemyDestroyed)
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_11_dash");
		}
		spriteAnimator.SetBool("SpeedUp", true);
		nasu.AnimationSpeedUp(true);
		ResetSleep();
	}

	public void SpeedDown()
	{
		spriteAnimator.SetBool("SpeedUp", false);
		nasu.AnimationSpeedUp(false);
		ResetSleep();
	}

	/// <summary>
	/// Retreat blocks input through IsActionable until EndRetreat; only the machine gun and laser
	/// skills are cut short here, the buffs keep running.
	/// </summary>
	public void BeginRetreat()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_11_dash");
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListRetreat.RandomChoose());
		isRetreating = true;
		spriteAnimator.SetTrigger("Retreat");
		if (skillMachineGun.IsUsingBuff)
		{
			skillMachineGun.ImmidiateEnd();
		}
		if (skillLaser.IsUsingBuff)
		{
			skillLaser.ImmidiateEnd();
		}
	}

	public void EndRetreat()
	{
		isRetreating = false;
	}

	public void BeginAutoTap()
	{
		isEnableAutoTap = true;
		autoTapTimer = 0f;
	}

	public void EndAutoTap()
	{
		isEnableAutoTap = false;
	}

	/// <summary>
	/// Nothing advances while not actionable, so all timers, including the sleep timer, freeze
	/// during death, retreat, reincarnation or companion pickup.
	/// </summary>
	private void Update()
	{
		if (!IsActionable)
		{
			return;
		}
		// The time since the last shot stops growing at about 1 s; ShotAnimation passes it to the
		// animator and resets it.
		if (shotIntervalTimer < 1f)
		{
			shotIntervalTimer += Time.deltaTime;
		}
		// The sleep timer stops once it reaches SleepTime, so BeginSleep runs only on the frame it
		// crosses that value.
		if (sleepTimer < Const.SleepTime)
		{
			sleepTimer += Time.deltaTime;
			if (IsSleeping)
			{
				BeginSleep();
			}
		}
		if (isEnableAutoTap)
		{
			autoTapTimer += Time.deltaTime;
			if (autoTapTimer >= autoTapInterval)
			{
				// Subtracting the interval instead of zeroing keeps the average rate; e.g. with a
				// 0.1 s interval and a 0.13 s frame, one shot fires and 0.03 s carries over.
				autoTapTimer -= autoTapInterval;
				RandomShot();
			}
		}
		if (cooldownTimer < cooldownTime)
		{
			cooldownTimer += Time.deltaTime;
		}
		Touch[] touches = Input.touches;
		foreach (Touch touch in touches)
		{
			switch (touch.phase)
			{
			case TouchPhase.Began:
			{
				// Touches on UI or on the nasuBou object neither shoot nor count as held fingers.
				if (!CheckShotTap(touch.position))
				{
					break;
				}
				tapFingerIdList.Add(touch.fingerId);
				// The finger is recorded even inside the cooldown, so it can still drive long-tap
				// fire while held.
				if (cooldownTimer >= cooldownTime)
				{
					cooldownTimer = 0f;
					FreeShot(touch.position);
				}
				if (tapFingerIdList.Count > 1)
				{
					isLongTappable = false;
				}
				break;
			}
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				// Only fingers that started on the play area are removed; when the last one lifts,
				// the long-tap timer restarts from zero.
				if (tapFingerIdList.Exists((int id) => id == touch.fingerId))
				{
					tapFingerIdList.Remove(touch.fingerId);
					if (tapFingerIdList.Count == 0)
					{
						longTapTimer = 0f;
					}
				}
				break;
			}
		}
		if (tapFingerIdList.Count > 0)
		{
			if (isLongTappable)
			{
				longTapTimer += Time.deltaTime;
				// Worked timing with defaults: the timer reaches 0.95 s and fires, drops to 0.70
				// s, and fires again each time it climbs back to 0.95 s, so held fire repeats
				// every 0.25 s after the first shot.
				if (longTapTimer >= shotInterval + longTapInterval)
				{
					longTapTimer -= shotInterval;
					RandomShot();
				}
			}
		}
		else
		{
			// With no pointers held, long-tap fire is allowed again for the next single-finger
			// hold.
			isLongTappable = true;
		}
	}

	private bool CheckShotTap()
	{
		return CheckShotTap(Input.mousePosition);
	}

	/// <summary>
	/// Returns false when any UI element lies under the point or when the first 2D physics hit is
	/// the object named nasuBou; otherwise the tap counts as a shot.
	/// </summary>
	private bool CheckShotTap(Vector2 position)
	{
		PointerEventData eventData = new PointerEventData(eventSystem);
		eventData.position = position;
		raycastResults.Clear();
		eventSystem.RaycastAll(eventData, raycastResults);
		if (raycastResults.Count > 0)
		{
			return false;
		}
		Ray ray = Camera.main.ScreenPointToRay(position);
		RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
		if (hit.collider && hit.transform.name == "nasuBou")
		{
			return false;
		}
		return true;
	}

	public void OnResetTapping()
	{
		tapFingerIdList.Clear();
	}

	private void BeginSleep()
	{
		// Only the default costume plays the sleep animation and earns the companion bonus; with
		// any other costume IsSleeping still turns true but nothing is shown or applied.
		if (GameDataManager.GameData.costumeId != Const.DefaultCostumeId)
		{
			return;
		}
		spriteAnimator.SetTrigger("Sleep");
		nasu.AnimationSleep(true);
		// A magnification of zero or below means no bonus; a positive one is applied as a
		// companion power-up under executor Player and id 1.
		float magnification = GameLogic.SleepingDuringCompanionsPowerUpMagnification();
		if (magnification > 0f)
		{
			GameLogic.PowerUp(PowerUpExecutor.Player, 1, PowerUpState.Overwrite, PowerUpCategory.CompanionsPower, magnification);
		}
	}

	/// <summary>
	/// Called by most player actions; only when already asleep does it remove the sleep bonus and
	/// wake the nasu, and it always restarts the sleep countdown.
	/// </summary>
	private void ResetSleep()
	{
		if (IsSleeping)
		{
			GameLogic.PowerDown(PowerUpExecutor.Player, 1, PowerUpCategory.CompanionsPower);
			nasu.AnimationSleep(false);
		}
		sleepTimer = 0f;
	}

	/// <summary>
	/// The shot button shares tapFingerIdList through a single -1 entry, so holding it feeds the
	/// same long-tap logic as a finger.
	/// </summary>
	public void OnDownShot()
	{
		if (!tapFingerIdList.Exists((int id) => id == -1))
		{
			tapFingerIdList.Add(-1);
		}
		if (cooldownTimer >= cooldownTime)
		{
			cooldownTimer = 0f;
			RandomShot();
			SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.TapAttack);
			SingletonMonoBehaviour<MissionManager>.Instance.AddMissionCount(MissionCategory.TapAttack);
		}
	}

	public void OnUpShot()
	{
		if (tapFingerIdList.Exists((int id) => id == -1))
		{
			tapFingerIdList.Remove(-1);
			if (tapFingerIdList.Count == 0)
			{
				longTapTimer = 0f;
			}
		}
	}

	private void RandomShot()
	{
		if (IsActionable)
		{
			// Keeps the normal shot speed but resets the direction to +x turned by
			// Const.ShotRandomRotate degrees, since FreeShot may have aimed it elsewhere.
			bulletInitializeInfoNormal.Velocity = (Vector2.right * bulletInitializeInfoNormal.Velocity.magnitude).RotateDeg(Const.ShotRandomRotate);
			bulletInitializeInfoNormal.RandomAngle = Const.ShotRandomAngle;
			Shot(GameLogic.RandomShotPower(upgradeNasu.GetStatus()));
		}
	}

	private void FreeShot()
	{
		FreeShot(Input.mousePosition);
	}

	/// <summary>
	/// Aims a normal shot at the tapped point; taps left of world x 0 are redirected to the x of
	/// the nearest attackable enemy, or to x 5.68 when none is found, with a wider random spread
	/// than direct taps.
	/// </summary>
	private void FreeShot(Vector3 position)
	{
		Vector3 worldPosition = Camera.main.ScreenToWorldPoint(position);
		if (worldPosition.x < 0f)
		{
			bulletInitializeInfoNormal.RandomAngle = 10f;
			EnemyParent attackableEnemy = SingletonMonoBehaviour<EnemyManager>.Instance.GetAttackableEnemy(transform.position);
			if (attackableEnemy != null)
			{
				worldPosition.x = attackableEnemy.transform.position.x;
			}
			else
			{
				worldPosition.x = 5.68f;
			}
		}
		else
		{
			bulletInitializeInfoNormal.RandomAngle = 2f;
		}
		// Solves the launch angle for a fixed speed v under gravity g: the path y = x·t + g·x²·(1
		// + t²)/(2v²), with t = tan(angle), gives t² + B·t + C = 0 with B = 2v²/(g·x) and C = 1 −
		// 2v²·y/(g·x²).
		float magnitude = bulletInitializeInfoNormal.Velocity.magnitude;
		float doubleSquaredSpeed = magnitude * magnitude * 2f;
		// delta runs from the bullet's spawn point, the player position plus InstantiatePivot, to
		// the target, keeping only x and y.
		Vector2 delta = worldPosition - (transform.position + (Vector3)bulletInitializeInfoNormal.InstantiatePivot);
		float coefficientB = doubleSquaredSpeed / (Physics2D.gravity.y * delta.x);
		float coefficientC = 1f + doubleSquaredSpeed * delta.y / -(Physics2D.gravity.y * delta.x * delta.x);
		// A negative discriminant means the target is out of reach at this speed, and no shot is
		// fired.
		float discriminant = coefficientB * coefficientB - 4f * coefficientC;
		if (discriminant >= 0f)
		{
			discriminant = Mathf.Sqrt(discriminant);
			// The smaller of the two roots gives the flatter arc; e.g. v = 10, g = −9.81, delta =
			// (10, 0): B ≈ −2.04, C = 1, roots t ≈ 0.82 and 1.22, so the angle is about 0.69 rad,
			// near 39°.
			float shotAngle = Mathf.Min(Mathf.Atan((-coefficientB - discriminant) / 2f), Mathf.Atan((-coefficientB + discriminant) / 2f));
			bulletInitializeInfoNormal.Velocity = (Vector2.right * magnitude).RotateRad(shotAngle);
			Shot(upgradeNasu.GetStatus());
			SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.TapAttack);
			SingletonMonoBehaviour<MissionManager>.Instance.AddMissionCount(MissionCategory.TapAttack);
		}
		else
		{
			Debug.LogError("Short of power.");
		}
	}

	private void Shot(InfiniteFloat power)
	{
		ShotAnimation();
		// CriticalPercentage is compared as a 0 to 1 chance; e.g. 0.1 makes about one shot in ten
		// critical.
		if (UnityEngine.Random.value > GameLogic.CriticalPercentage())
		{
			PlayShotVoice(voiceListShot);
			Bullet bullet = SingletonMonoBehaviour<BulletManager>.Instance.CreateBullet(bulletPrefab, transform.position);
			bullet.Initialize(power, bulletInitializeInfoNormal);
		}
		else
		{
			PlayShotVoice(voiceListCriticalShot);
			SingletonMonoBehaviour<StatisticsManager>.Instance.AddStatistics(StatisticsCategory.Critical);
			Bullet criticalBullet = SingletonMonoBehaviour<BulletManager>.Instance.CreateBullet(criticalBulletPrefab, transform.position);
			// The critical entry is chosen by its ratio weights, and its sprite replaces the
			// bullet's SpriteRenderer sprite, loaded once per id through the cache.
			CriticalData criticalData = criticalDataList.RandomChooseRatio(random);
			if (!criticalSpliteDictionary.ContainsKey(criticalData.id))
			{
				criticalSpliteDictionary.Add(criticalData.id, criticalData.LoadSprite());
			}
			criticalBullet.transform.FindChildComponent(delegate (SpriteRenderer sr)
			{
				sr.sprite = criticalSpliteDictionary[criticalData.id];
			});
			power = GameLogic.CriticalMagnification(power);
			criticalBullet.Initialize(power, bulletInitializeInfoNormal, true);
		}
		// With the DoubleNasu enhancement a second normal bullet flies at the same power, critical
		// boost included; it turns ±15° at random when RandomAngle holds the value RandomShot
		// sets, otherwise 25°.
		if (SingletonMonoBehaviour<EnhancementManager>.Instance.CheckEnhancement(EnhancementCategory.DoubleNasu))
		{
			Bullet doubleBullet = SingletonMonoBehaviour<BulletManager>.Instance.CreateBullet(bulletPrefab, transform.position);
			BulletInitializeInfo bulletInitializeInfo = bulletInitializeInfoNormal;
			float angle = (bulletInitializeInfo.RandomAngle == Const.ShotRandomAngle) ? ((UnityEngine.Random.Range(0, 2) != 0) ? 15f : (-15f)) : 25f;
			bulletInitializeInfo.Velocity = bulletInitializeInfoNormal.Velocity.RotateDeg(angle);
			doubleBullet.Initialize(power, bulletInitializeInfo);
		}
	}

	/// <summary>
	/// Skips the voice when one is still playing; the completion callback clears the gate.
	/// </summary>
	private void PlayShotVoice(string[] voiceList)
	{
		if (!isPlayingShotVoice)
		{
			isPlayingShotVoice = true;
			SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceList.RandomChoose(), delegate
			{
				isPlayingShotVoice = false;
			});
		}
	}

	public void ShotAnimation()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_10_throw_action", 1);
		ResetSleep();
		// The seconds since the previous shot, capped at about 1 by Update, are sent to the
		// animator before the timer restarts.
		spriteAnimator.SetFloat("ShotInterval", shotIntervalTimer);
		shotIntervalTimer = 0f;
		spriteAnimator.SetTrigger("Shot");
	}

	public void GetCompanion()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_10_throw_action", 1);
		ResetSleep();
		spriteAnimator.SetTrigger("GetCompanion");
	}

	public void AnimationGlad()
	{
		spriteAnimator.SetTrigger("Glad");
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
		// Contact kills the player only during a boss stage and only once; a collider with an
		// Enemy component triggers the hit effect halfway between the two and then Dead.
		if (isDead || !SingletonMonoBehaviour<StageManager>.Instance.IsBoss)
		{
			return;
		}
		collider.transform.FindComponent(delegate (Enemy enemy)
		{
			SingletonMonoBehaviour<HitEffectManager>.Instance.CreateEffect(bossAttackHitEffectPrefab, transform.position + (collider.transform.position - transform.position) * 0.5f);
			Dead();
		});
	}

	/// <summary>
	/// Enters the pre-death state: input stops, held pointers are dropped, and every skill ends at
	/// once with its button disabled.
	/// </summary>
	public void DeadPrev()
	{
		isBeforeDead = true;
		OnResetTapping();
		ImmidiateEndSkill();
	}

	public void ResetBeforeDead()
	{
		isBeforeDead = false;
	}

	/// <summary>
	/// Clears the pre-death flag and sets isDead, which keeps IsActionable false until
	/// OnEndRestart.
	/// </summary>
	private void Dead()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListDamage.RandomChoose());
		isDead = true;
		isBeforeDead = false;
		OnResetTapping();
		SingletonMonoBehaviour<StageManager>.Instance.Defeat();
		spriteAnimator.SetTrigger("Hit");
		cameraAnimator.SetTrigger("Shake");
	}

	public void DeadBoss()
	{
		cameraAnimator.SetTrigger("DeadBoss");
	}

	private void ImmidiateEndSkill()
	{
		buffSkillPowerUp.ImmidiateEnd();
		buffSkillPowerUp.SetInteractable(false, false);
		buffSkillPointUp.ImmidiateEnd();
		buffSkillPointUp.SetInteractable(false, false);
		skillMachineGun.ImmidiateEnd();
		skillMachineGun.SetInteractable(false, false);
		skillLaser.ImmidiateEnd();
		skillLaser.SetInteractable(false, false);
		skillCutter.ImmidiateEnd();
		skillCutter.SetInteractable(false, false);
		buffSkillCritical.ImmidiateEnd();
		buffSkillCritical.SetInteractable(false, false);
	}

	/// <summary>
	/// The down sound, the stage's EndDefeat and the camera Pitching trigger run together when the
	/// defeat sequence reaches this point.
	/// </summary>
	public void OnEndDefeat()
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("Sounds/SE/se_12_player_down");
		SingletonMonoBehaviour<StageManager>.Instance.EndDefeat();
		cameraAnimator.SetTrigger("Pitching");
	}

	public void OnClear()
	{
		AnimationGlad();
		SingletonMonoBehaviour<SoundManager>.Instance.PlayVoice(voiceListClear.RandomChoose());
	}

	public void Begin()
	{
		animator.SetTrigger("Begin");
		spriteAnimator.SetTrigger("Start");
	}

	public void Restart()
	{
		animator.SetTrigger("Restart");
		spriteAnimator.SetTrigger("Restart");
	}

	/// <summary>
	/// Brings the player back to life and re-enables each skill only if the nasu level has reached
	/// that skill's unlock level, matching the thresholds in the nasu upgrade callback.
	/// </summary>
	public void OnEndRestart()
	{
		isDead = false;
		SingletonMonoBehaviour<StageManager>.Instance.BeginRestart();
		skillCutter.Restart(upgradeNasu.Level >= Const.SkillLockLevelCutter);
		buffSkillPointUp.Restart(upgradeNasu.Level >= Const.SkillLockLevelPointUp);
		buffSkillCritical.Restart(upgradeNasu.Level >= Const.SkillLockLevelCritical);
		buffSkillPowerUp.Restart(upgradeNasu.Level >= Const.SkillLockLevelPowerUp);
		skillMachineGun.Restart(upgradeNasu.Level >= Const.SkillLockLevelMachineGun);
		skillLaser.Restart(upgradeNasu.Level >= Const.SkillLockLevelLaser);
		ResetSleep();
	}

	public void Reincarnation()
	{
		// Sets the reincarnation flag, which keeps IsActionable false, then starts the nasu's
		// reincarnation.
		isReincarnationing = true;
		reincarnationNasu.Reincarnation();
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		// Clears the shot-voice gate on pause and on resume, so a voice whose completion callback
		// did not run cannot block later shot voices.
		isPlayingShotVoice = false;
	}
}
