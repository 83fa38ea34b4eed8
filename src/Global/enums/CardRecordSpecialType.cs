/// <summary>
/// 牌局记录的特殊类型(按int使用)
/// </summary>
public enum CardRecordSpecialType
{
	/// <summary>
	/// 蜘蛛
	/// </summary>
	Spider = 1,
}
