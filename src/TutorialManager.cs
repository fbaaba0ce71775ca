using UnityEngine;

public class TutorialManager : SingletonMonoBehaviour<TutorialManager>
{
	public TutorialType Type
	{
		get
		{
			return GameDataManager.GameData.tutorialType;
		}
	}

	public void ShowGuid(TutorialType type)
	{
		GameDataManager.GameData.tutorialType = type;
		Debug.Log("Guide: " + type);
	}
}
