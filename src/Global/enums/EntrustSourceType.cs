/// <summary>
/// 购买的来源类型(按int使用, Purchase的type)
/// </summary>
public enum EntrustSourceType
{
	/// <summary>
	/// 购买
	/// </summary>
	BUY = 1,
}
