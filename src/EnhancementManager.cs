/// <summary>
/// Reports whether the saved enhancement list contains a category.
/// </summary>
public class EnhancementManager : SingletonMonoBehaviour<EnhancementManager>
{
	public bool CheckEnhancement(EnhancementCategory category)
	{
		return GameDataManager.GameData.enhancementList.Contains(category);
	}
}
