/// <summary>
/// 社团消息的类型(按int使用)
/// </summary>
public enum CommunityMessageType
{
	/// <summary>
	/// 社团奖励
	/// </summary>
	CommunityReward = 1,
	
	/// <summary>
	/// 个人奖励
	/// </summary>
	PersonalReward = 2,
	
	/// <summary>
	/// 玩家获得格子
	/// </summary>
	PlayerGetSlot = 3,
	
	/// <summary>
	/// 求助
	/// </summary>
	AddHelpTick = 4,
	
	/// <summary>
	/// 玩家求助
	/// </summary>
	AddPlayerHelpTick = 5,
	
	/// <summary>
	/// 获得帮助
	/// </summary>
	GetHelpTick = 6,
}
