/// <summary>
/// 社团消息的类型(按int使用). The community control reads type 9 as the members' claimable reward; the
/// chat UI treats 3 (ticket) and 4 (item) as the help requests and shows system texts for 1, 2, 5, 7,
/// 10 and 11. The other kinds show no number and take 12..14, clear of those.
/// </summary>
public enum CommunityMessageType
{
	/// <summary>
	/// 社团奖励
	/// </summary>
	CommunityReward = 9,
	
	/// <summary>
	/// 个人奖励
	/// </summary>
	PersonalReward = 13,
	
	/// <summary>
	/// 玩家获得格子
	/// </summary>
	PlayerGetSlot = 14,
	
	/// <summary>
	/// 求助
	/// </summary>
	AddHelpTick = 3,
	
	/// <summary>
	/// 玩家求助
	/// </summary>
	AddPlayerHelpTick = 4,
	
	/// <summary>
	/// 获得帮助
	/// </summary>
	GetHelpTick = 12,
}
