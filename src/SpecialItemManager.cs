public class SpecialItemManager : SingletonMonoBehaviour<SpecialItemManager>
{
	public void OnCheckSkill()
	{
		foreach (SpecialItemData data in SingletonMonoBehaviour<SpreadsheetDataManager>.Instance.GetBaseDataList<SpecialItemData>(Const.SpecialItemDataSheet))
		{
			if (GameDataManager.GameData.specialItemIdList.Contains(data.id))
			{
				GameLogic.PowerUp(PowerUpExecutor.SpecialItem, data.id, PowerUpState.Overwrite, data.powerUpCategory, data.powerUpValue);
			}
		}
	}
}
