/// <summary>
/// 社团聊天界面监听的玩家事件; 与CommunityControl, CommunityPart派发的事件按参数对应
/// </summary>
public static class ECommunityEvent
{
	/// <summary>
	/// 刷新时间显示
	/// </summary>
	public const int TIME_NOTICE = GameEventType.ChangeCommunityReqCDTime;
	
	/// <summary>
	/// 消息更新(参数为消息实例id)
	/// </summary>
	public const int ADD_MESSAGE = GameEventType.CommunityAddHelpData;
	
	/// <summary>
	/// 新增消息(参数为消息数据)
	/// </summary>
	public const int ADD_MESSAGE_NOT_EVEN = GameEvent.CommunityAddMessage;
	
	/// <summary>
	/// 删除消息(参数为消息实例id)
	/// </summary>
	public const int DELETE_MESSAGE = GameEvent.CommunityRemoveMessage;
	
	/// <summary>
	/// 求助被帮助(参数为消息实例id)
	/// </summary>
	public const int HELP_MESSAGE = GameEvent.CommunityGetHelpTick;
	
	/// <summary>
	/// 发送消息返回
	/// </summary>
	public const int CHAT_SENDMESSAG = 9015;
	
	/// <summary>
	/// 删除某玩家的消息(参数为玩家id)
	/// </summary>
	public const int DELETE_MESSAGE_BY_PLAYER = GameEvent.CommunityRemovePlayer;
	
	/// <summary>
	/// 领取奖励(参数为消息实例id)
	/// </summary>
	public const int GET_REWARD = GameEventType.CommunityAddRewardData;
}
