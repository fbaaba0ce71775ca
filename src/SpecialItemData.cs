public class SpecialItemData : BaseData
{
	public PowerUpCategory powerUpCategory;

	public float powerUpValue;
}
