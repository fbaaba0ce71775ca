/// <summary>
/// Costume row: folder, headgear flag and the power-up it grants.
/// </summary>
public class CostumeData : BaseData
{
	public string folderName;

	public bool isHeadgear;

	public PowerUpCategory powerUpCategory;

	public float powerUpValue;
}
