using System;
using UnityEngine;
using UnityEngine.UI;

public class UpCountToggleGroup : MonoBehaviour
{
	[SerializeField]
	private Toggle[] toggles;

	private UpCountType upCountType;

	private Action<UpCountType> onChange;

	public void Initialize(UpCountType upCountType, Action<UpCountType> onChange)
	{
		this.onChange = onChange;
		Select(upCountType);
	}

	public void OnClickToggle(int index)
	{
		if ((UpCountType)index != upCountType)
		{
			Select((UpCountType)index);
		}
	}

	private void Select(UpCountType upCountType)
	{
		this.upCountType = upCountType;
		for (int i = 0; i < toggles.Length; i++)
		{
			toggles[i].isOn = i == (int)upCountType;
		}
		onChange(upCountType);
	}
}
