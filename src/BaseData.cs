/// <summary>
/// Base for data rows, giving each row an integer id.
/// </summary>
public class BaseData
{
	public int id;
}
