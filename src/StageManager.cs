public class StageManager : SingletonMonoBehaviour<StageManager>
{
	private bool isPlaying = true;

	public bool IsBoss
	{
		get
		{
			return GameDataManager.GameData.stage % Const.BossStageInterval == 0;
		}
	}

	public bool IsPlaying
	{
		get
		{
			return isPlaying;
		}
	}

	public void Defeat()
	{
		isPlaying = false;
	}

	public void EndDefeat()
	{
		GameDataManager.GameData.stage--;
		SingletonMonoBehaviour<Player>.Instance.Restart();
	}

	public void BeginRestart()
	{
		isPlaying = true;
	}
}
