/// <summary>
/// 翻牌活动的玩家事件
/// </summary>
public static class FlopCardsEvent
{
	/// <summary>
	/// 开始游戏
	/// </summary>
	public const int StartGame = 9021;
	
	/// <summary>
	/// 商店购买(参数为类型)
	/// </summary>
	public const int Shop = 9022;
	
	/// <summary>
	/// 提交游戏结果
	/// </summary>
	public const int CommitGameResult = 9023;
	
	/// <summary>
	/// 领取礼物(参数为奖励序号)
	/// </summary>
	public const int ReceiveGift = 9024;
}
