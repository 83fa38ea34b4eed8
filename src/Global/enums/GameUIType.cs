/// <summary>
/// diy收集界面的入口类型(按int使用)
/// </summary>
public enum GameUIType
{
	/// <summary>
	/// 活动
	/// </summary>
	Activity = 1,
	
	/// <summary>
	/// 宝箱
	/// </summary>
	Box = 2,
}
