/// <summary>
/// Owns the player's points. AddPoint scales by one plus the EnemyDamagePoint total, while UsePoint
/// subtracts the amount unscaled. Each change passes the new total to every Upgrade's CheckUpgrade.
/// </summary>
public class PointManager : SingletonMonoBehaviour<PointManager>
{
	private InfiniteFloat ownPoint;

	public InfiniteFloat OwnPoint
	{
		get
		{
			return ownPoint;
		}
	}

	public void AddPoint(InfiniteFloat point)
	{
		SetPoint(ownPoint + point * (1f + GameLogic.PowerUpTotal(PowerUpCategory.EnemyDamagePoint)));
	}

	public void UsePoint(InfiniteFloat point)
	{
		SetPoint(ownPoint - point);
	}

	private void SetPoint(InfiniteFloat point)
	{
		ownPoint = point;
		foreach (Upgrade upgrade in FindObjectsOfType<Upgrade>())
		{
			upgrade.CheckUpgrade(ownPoint);
		}
	}
}
