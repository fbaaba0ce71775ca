using System;
using UnityEngine;
using UnityEngine.UI;

public class Skill : MonoBehaviour
{
	[SerializeField]
	private int id;

	[SerializeField]
	private float effectiveTime;

	[SerializeField]
	private float recastTime;

	[SerializeField]
	private Button button;

	private SkillPlayData skillPlayData = new SkillPlayData();

	private Action onBegin;

	private Action onEnd;

	private bool isInteractable;

	private bool isUsingBuff;

	private Coroutine endCoroutine;

	public int ID
	{
		get
		{
			return id;
		}
	}

	public float EffectiveTime
	{
		get
		{
			return effectiveTime;
		}
	}

	public bool IsUsingBuff
	{
		get
		{
			return isUsingBuff;
		}
	}

	public void Initialize(SkillPlayData skillPlayData, float effectiveTime, Action onBegin, Action onEnd)
	{
		this.skillPlayData = skillPlayData;
		this.effectiveTime = effectiveTime;
		this.onBegin = onBegin;
		this.onEnd = onEnd;
	}

	public void Initialize(SkillPlayData skillPlayData, Action onShot)
	{
		Initialize(skillPlayData, effectiveTime, onShot, null);
	}

	public void UpdateEffectiveTime(float effectiveTime)
	{
		this.effectiveTime = effectiveTime;
	}

	public void SetInteractable(bool interactable, bool immediate)
	{
		isInteractable = interactable;
	}

	public void ImmidiateEnd()
	{
		if (isUsingBuff)
		{
			this.SafeStopCoroutine(endCoroutine);
			End();
		}
	}

	public void Restart(bool interactable)
	{
		skillPlayData.recastTimer = 0f;
		isInteractable = interactable;
	}

	public void OnClickSkill()
	{
		if (!isInteractable || isUsingBuff || skillPlayData.recastTimer > 0f)
		{
			return;
		}
		isUsingBuff = true;
		onBegin();
		endCoroutine = this.CallWaitForSeconds(effectiveTime, End);
	}

	private void End()
	{
		isUsingBuff = false;
		onEnd?.Invoke();
		skillPlayData.recastTimer = recastTime;
	}

	private void Update()
	{
		if (skillPlayData.recastTimer > 0f)
		{
			skillPlayData.recastTimer -= Time.deltaTime;
		}
		button.interactable = isInteractable && !isUsingBuff && skillPlayData.recastTimer <= 0f;
	}
}
