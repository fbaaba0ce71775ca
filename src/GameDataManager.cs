/// <summary>
/// Holds the loaded GameData. The getter loads it on first use, and Load replaces it from disk or
/// with defaults.
/// </summary>
public static class GameDataManager
{
	private static GameData gameData;

	public static GameData GameData
	{
		get
		{
			if (gameData == null)
			{
				Load();
			}
			return gameData;
		}
	}

	public static void Load()
	{
		gameData = DataManager.LoadOrDefault(Const.GameDataTag, new GameData());
	}
}
