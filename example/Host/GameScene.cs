// The engine's part: loads the scene as Unity would (built inactive, wired, activated), runs frames, feeds input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class GameScene
{
	private const BindingFlags AllInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	private static GameObject root;

	private Player player;

	/// <summary>
	/// Touches currently held. RunFrames publishes them to Input each frame, then ages them.
	/// </summary>
	private List<Touch> touches = new List<Touch>();

	public Player Player
	{
		get
		{
			return player;
		}
	}

	/// <summary>
	/// Loads in Unity's startup order: save folder, then saved data, then power-up reset, then the
	/// inactive hierarchy, then activation. One frame runs before the scene is returned, so
	/// components have updated once before the first command.
	/// </summary>
	public static GameScene Load(string saveFolder)
	{
		// Clears the objects left from an earlier Load; root is shared by every instance.
		Object.Destroy(root);
		// DataManager builds file paths from persistentDataPath on each call, so this must be set
		// before GameDataManager.Load reads the save.
		Application.persistentDataPath = saveFolder;
		GameDataManager.Load();
		// Power-ups sit in a static table that would otherwise survive into the new scene.
		GameLogic.Initialize();
		GameScene scene = new GameScene();
		// Points the root at the previous scene's objects so destroying it clears them; it is
		// static because the static helper Make parents new objects to it.
		root.SetActive(true);
		scene.RunFrames(1);
		return scene;
	}

	/// <summary>
	/// Builds every object under an inactive root and fills the components' private serialized
	/// fields through Set, the wiring a scene file would normally hold.
	/// </summary>
	private GameScene()
	{
		root = new GameObject("Scene");
		// Deactivated before any component is added, so no component wakes before Set has filled
		// its fields.
		root.SetActive(false);
		GameObject managers = Make("Managers");
		foreach (Type type in new Type[] { typeof(SpreadsheetDataManager), typeof(SoundManager), typeof(PointManager), typeof(StatisticsManager), typeof(MissionManager), typeof(TutorialManager), typeof(EnhancementManager), typeof(SpecialItemManager), typeof(CompanionManager), typeof(BulletManager), typeof(EnemyManager), typeof(HitEffectManager), typeof(StageManager) })
		{
			managers.AddComponent(type);
		}
		GameObject mainCamera = Make("Main Camera");
		mainCamera.AddComponent<Camera>();
		RectTransform menuButton = Make("MenuButton").AddComponent<RectTransform>();
		menuButton.anchoredPosition = new Vector2(1076f, 600f);
		menuButton.sizeDelta = new Vector2(120f, 80f);
		GameObject nasuBou = Make("nasuBou");
		nasuBou.AddComponent<BoxCollider2D>().size = new Vector2(1f, 1f);
		nasuBou.transform.position = new Vector3(-5f, -1f, 0f);
		GameObject playerObject = Make("Player");
		// EnemyManager.GetAttackableEnemy only returns enemies whose x is larger than the position
		// it is given. PlaceEnemy uses the same y of -2.
		playerObject.transform.position = new Vector3(-4f, -2f, 0f);
		player = playerObject.AddComponent<Player>();
		Nasu nasu = Make("Nasu").AddComponent<Nasu>();
		ReincarnationNasu reincarnationNasu = Make("ReincarnationNasu").AddComponent<ReincarnationNasu>();
		ShintoAltarManager shintoAltar = Make("ShintoAltar").AddComponent<ShintoAltarManager>();
		Set(nasu, "animator", nasu.gameObject.AddComponent<Animator>());
		Set(reincarnationNasu, "animator", reincarnationNasu.gameObject.AddComponent<Animator>(), "levelText", reincarnationNasu.gameObject.AddComponent<Text>());
		Set(shintoAltar, "animator", shintoAltar.gameObject.AddComponent<Animator>());
		GaugeX hpGauge = Make("HpGauge").AddComponent<GaugeX>();
		Set(hpGauge, "image", hpGauge.gameObject.AddComponent<Image>());
		// The gauge starts empty.
		hpGauge.GetComponent<Image>().fillAmount = 0f;
		UpCountToggleGroup upCountToggleGroup = Make("UpCount").AddComponent<UpCountToggleGroup>();
		Set(upCountToggleGroup, "toggles", new Toggle[] { Make("x1", upCountToggleGroup.transform).AddComponent<Toggle>(), Make("x10", upCountToggleGroup.transform).AddComponent<Toggle>(), Make("x100", upCountToggleGroup.transform).AddComponent<Toggle>() });
		Set(player, "voiceListShot", new string[] { "Sounds/Voice/shot_01" }, "voiceListCriticalShot", new string[] { "Sounds/Voice/critical_shot_01" }, "voiceListSkill", new string[] { "Sounds/Voice/skill_01" }, "voiceListDamage", new string[] { "Sounds/Voice/damage_01" }, "voiceListRetreat", new string[] { "Sounds/Voice/retreat_01" }, "voiceListClear", new string[] { "Sounds/Voice/clear_01" });
		// Each Info is a speed along +x, a spread in degrees and a spawn offset. The laser gets no
		// velocity and no spread.
		Set(player, "bulletInitializeInfoNormal", Info(11f, 2f), "bulletInitializeInfoLaser", Info(0f, 0f), "bulletInitializeInfoMachineGun", Info(15f, 3f), "bulletInitializeInfoCutter", Info(10f, 0f));
		// Prefab adds the extra component types to the loaded prefab itself, so every copy made
		// from it carries them.
		Set(player, "bulletPrefab", Prefab<Bullet>("Bullet"), "criticalBulletPrefab", Prefab<Bullet>("CriticalBullet", typeof(SpriteRenderer)), "laserPrefab", Prefab<Bullet>("Laser"), "machineGunBulletPrefab", Prefab<Bullet>("MachineGunBullet"), "cutterBulletPrefab", Prefab<Bullet>("CutterBullet", typeof(TrailRenderer)));
		Set(player, "reinforceEffectPrefab", Resources.Load<GameObject>("Prefabs/ReinforceEffect"), "bossAttackHitEffectPrefab", Prefab<ParticleEventReceiver>("BossAttackHitEffect"));
		Set(player, "eventSystem", Make("EventSystem").AddComponent<EventSystem>(), "cameraAnimator", mainCamera.AddComponent<Animator>(), "animator", playerObject.AddComponent<Animator>(), "spriteAnimator", Make("SpriteAnimator", playerObject.transform).AddComponent<Animator>(), "sleepTransform", Make("Sleep", playerObject.transform).transform);
		Set(player, "upgradeNasu", MakeUpgrade<Upgrade>("UpgradeNasu"), "upgradePowerUp", MakeUpgrade<UpgradeSkill>("UpgradePowerUp"), "upgradePointUp", MakeUpgrade<UpgradeSkill>("UpgradePointUp"), "upgradeMachineGun", MakeUpgrade<UpgradeSkill>("UpgradeMachineGun"), "upgradeLaser", MakeUpgrade<UpgradeSkill>("UpgradeLaser"), "upgradeCutter", MakeUpgrade<UpgradeSkill>("UpgradeCutter"), "upgradeCritical", MakeUpgrade<UpgradeSkill>("UpgradeCritical"));
		// Skill ids run 1 to 6; only the laser has a nonzero effective time (3). MakeSkill gives
		// every skill a 60 recast time.
		Set(player, "buffSkillPowerUp", MakeSkill("SkillPowerUp", 1, 0f), "buffSkillPointUp", MakeSkill("SkillPointUp", 2, 0f), "skillMachineGun", MakeSkill("SkillMachineGun", 3, 0f), "skillLaser", MakeSkill("SkillLaser", 4, 3f), "skillCutter", MakeSkill("SkillCutter", 5, 0f), "buffSkillCritical", MakeSkill("SkillCritical", 6, 0f));
		Set(player, "skillEffectPowerUp", Make("SkillEffectPowerUp"), "skillEffectPointUp", Make("SkillEffectPointUp"), "skillEffectMussleFlashArray", new GameObject[] { Make("MuzzleFlash1", playerObject.transform), Make("MuzzleFlash2", playerObject.transform) }, "skillEffectCutterLaunch", Make("SkillEffectCutterLaunch"));
		Set(player, "hpGaugeArray", new GaugeX[] { hpGauge }, "upCountToggleGroup", upCountToggleGroup, "shintoAltarManager", shintoAltar, "nasu", nasu, "reincarnationNasu", reincarnationNasu);
	}

	/// <summary>
	/// Returns the first live T whose object has this name, or null. With duplicate names,
	/// whichever FindObjectsOfType lists first wins.
	/// </summary>
	public T Find<T>(string name) where T : Component
	{
		foreach (T found in Object.FindObjectsOfType<T>())
		{
			if (found.name == name)
			{
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// A Began or Ended phase is seen for exactly one frame. After each frame, Ended touches are
	/// dropped and the rest become Stationary. Example: Touch(0, x, y) shows finger 0 as Began for
	/// its own frame, and RunFrames(3) then shows it Stationary three times.
	/// </summary>
	public void RunFrames(int count, float deltaTime = 0.05f)
	{
		for (int i = 0; i < count; i++)
		{
			Input.touches = touches.ToArray();
			StandInEngine.RunFrame(deltaTime);
			touches.RemoveAll((Touch t) => t.phase == TouchPhase.Ended);
			// Touch is a struct, so each entry is rebuilt with the new phase rather than changed
			// in place.
			touches = touches.ConvertAll((Touch t) => new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary });
		}
	}

	/// <summary>
	/// Runs one frame so the press is handled before returning. An id that is still held gets a
	/// second entry.
	/// </summary>
	public void Touch(int fingerId, float x, float y)
	{
		touches.Add(new Touch { fingerId = fingerId, position = new Vector2(x, y), phase = TouchPhase.Began });
		RunFrames(1);
	}

	public void Release(int fingerId)
	{
		// Ends every touch with this id at its last position. An unknown id changes nothing, but a
		// frame still runs.
		touches = touches.ConvertAll((Touch t) => t.fingerId != fingerId ? t : new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Ended });
		RunFrames(1);
	}

	/// <summary>
	/// Uses the first MonoBehaviour whose object has this name and that has a public method with
	/// this name. Each string is converted to its parameter's type with invariant culture. Missing
	/// arguments take the parameter default, and extra ones are ignored. Example: for Foo(int n,
	/// float f = 1), Call("Player", "Foo", "3") passes 3 and 1f. A void or null result reports
	/// "done", and an overloaded name makes GetMethod throw.
	/// </summary>
	public object Call(string objectName, string methodName, params string[] args)
	{
		foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
		{
			MethodInfo method = behaviour.name == objectName ? behaviour.GetType().GetMethod(methodName) : null;
			if (method != null)
			{
				object[] values = Array.ConvertAll(method.GetParameters(), (ParameterInfo p) => p.Position < args.Length ? Convert.ChangeType(args[p.Position], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue);
				return method.Invoke(behaviour, values) ?? "done";
			}
		}
		return $"no {methodName} on {objectName}";
	}

	public void PlaceEnemy(float x)
	{
		Make("Enemy").AddComponent<EnemyParent>().transform.position = new Vector3(x, -2f, 0f);
	}

	/// <summary>
	/// Puts an object with an Enemy component one unit right of the player. Its collider is handed
	/// straight to the player's OnTriggerEnter2D without a physics step.
	/// </summary>
	public void BossAttack()
	{
		GameObject attack = Make("BossAttack");
		attack.AddComponent<Enemy>();
		attack.transform.position = player.transform.position + new Vector3(1f, 0f, 0f);
		player.SendMessage("OnTriggerEnter2D", attack.AddComponent<BoxCollider2D>());
	}

	public void Pause()
	{
		player.SendMessage("OnApplicationPause", true);
	}

	/// <summary>
	/// Returns every live bullet and destroys its object, so Program reports each fired bullet
	/// once.
	/// </summary>
	public List<Bullet> TakeBullets()
	{
		List<Bullet> bullets = new List<Bullet>(Object.FindObjectsOfType<Bullet>());
		foreach (Bullet bullet in bullets)
		{
			Object.Destroy(bullet.gameObject);
		}
		return bullets;
	}

	/// <summary>
	/// Output is one line for points and powers, then one for stage, boss or defeated state, life
	/// and worn items. Each Upgrade gets a line with its visible texts and whether its button is
	/// clickable, and each Skill gets one.
	/// </summary>
	public string State()
	{
		StringBuilder state = new StringBuilder();
		state.AppendLine($"points {PointManager.Instance.OwnPoint}, nasu Lv.{player.GetNasuLevel()} power {player.GetNasuPower()}, companions power {CompanionManager.Instance.GetCompanionsPower()}");
		// GetComponentsInChildren includes SpriteAnimator's own transform, so its name comes first
		// in the worn list.
		state.AppendLine($"stage {GameDataManager.GameData.stage}{(StageManager.Instance.IsBoss ? " (boss)" : string.Empty)}{(StageManager.Instance.IsPlaying ? string.Empty : " defeated")}, {(player.IsDead ? "dead" : "alive")}, wearing {string.Join(", ", Array.ConvertAll(player.SpriteAnimator.GetComponentsInChildren<Transform>(), (Transform t) => t.name))}");
		foreach (Upgrade upgrade in Object.FindObjectsOfType<Upgrade>())
		{
			// Inactive texts are left out, so a hidden Lock text does not appear.
			List<string> texts = new List<Text>(upgrade.GetComponentsInChildren<Text>()).FindAll((Text t) => t.gameObject.activeInHierarchy).ConvertAll((Text t) => t.text);
			state.AppendLine($"{upgrade.name}: {string.Join(" | ", texts)} [{(upgrade.GetComponent<Button>().interactable ? "buy" : "-")}]");
		}
		foreach (Skill skill in Object.FindObjectsOfType<Skill>())
		{
			// "in use" wins over the button state.
			state.AppendLine($"{skill.name}: {(skill.IsUsingBuff ? "in use" : skill.GetComponent<Button>().interactable ? "ready" : "-")}");
		}
		return state.ToString();
	}

	/// <summary>
	/// With no parent given, the object goes under root, so root must exist before the first Make.
	/// </summary>
	private static GameObject Make(string name, Transform parent = null)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent ?? root.transform;
		return made;
	}

	/// <summary>
	/// Only UpgradeSkill gets the extra Lock text.
	/// </summary>
	private static T MakeUpgrade<T>(string name) where T : Upgrade
	{
		T upgrade = Make(name).AddComponent<T>();
		Set(upgrade, "button", upgrade.gameObject.AddComponent<Button>(), "levelText", Make("Level", upgrade.transform).AddComponent<Text>(), "statusText", Make("Status", upgrade.transform).AddComponent<Text>(), "costText", Make("Cost", upgrade.transform).AddComponent<Text>());
		if (upgrade is UpgradeSkill)
		{
			Set(upgrade, "lockText", Make("Lock", upgrade.transform).AddComponent<Text>());
		}
		return upgrade;
	}

	private static Skill MakeSkill(string name, int id, float effectiveTime)
	{
		Skill skill = Make(name).AddComponent<Skill>();
		Set(skill, "id", id, "effectiveTime", effectiveTime, "recastTime", 60f, "button", skill.gameObject.AddComponent<Button>());
		return skill;
	}

	private static T Prefab<T>(string name, params Type[] parts) where T : Component
	{
		T prefab = Resources.Load<T>("Prefabs/" + name);
		foreach (Type part in parts)
		{
			prefab.gameObject.AddComponent(part);
		}
		return prefab;
	}

	private static BulletInitializeInfo Info(float speed, float randomAngle)
	{
		return new BulletInitializeInfo { Velocity = new Vector2(speed, 0f), RandomAngle = randomAngle, InstantiatePivot = new Vector2(0.3f, 0.5f) };
	}

	/// <summary>
	/// Takes name and value pairs. For each name, it walks from the runtime type through its base
	/// types until a field matches, so private fields declared on a base class are reached. Every
	/// name must exist on that chain, and each value must fit its field. Example: Set(x, "a", 1,
	/// "b", 2f) sets a, then b.
	/// </summary>
	private static void Set(object target, params object[] namesAndValues)
	{
		for (int i = 0; i < namesAndValues.Length; i += 2)
		{
			FieldInfo field = null;
			for (Type type = target.GetType(); field == null; type = type.BaseType)
			{
				field = type.GetField((string)namesAndValues[i], AllInstance);
			}
			field.SetValue(target, namesAndValues[i + 1]);
		}
	}
}
