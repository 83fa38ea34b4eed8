/// <summary>
/// 背包的玩家事件
/// </summary>
public static class BagEventType
{
	/// <summary>
	/// 背包创建
	/// </summary>
	public const int Create = 9003;
	
	/// <summary>
	/// 背包更新
	/// </summary>
	public const int Update = 9004;
}
