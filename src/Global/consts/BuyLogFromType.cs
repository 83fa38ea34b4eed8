/// <summary>
/// 购买的来源类型(Purchase的type)
/// </summary>
public static class BuyLogFromType
{
	/// <summary>
	/// 限时消除复活
	/// </summary>
	public const int TimeClear = 1;
}
