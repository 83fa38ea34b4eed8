/// <summary>
/// buff活动的buff类型(按int使用)
/// </summary>
public enum BuffId
{
	/// <summary>
	/// 四倍升级
	/// </summary>
	FourMultipleLvUp = 1,
}
