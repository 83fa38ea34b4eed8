/// <summary>
/// 物品的类型(getAllStuffNum)
/// </summary>
public static class GameItemType
{
	/// <summary>
	/// 扫荡券
	/// </summary>
	public const int Ticket = 1;
}
