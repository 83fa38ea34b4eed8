/// <summary>
/// 打点事件名
/// </summary>
public static class EventLogType
{
	/// <summary>
	/// 开卡包
	/// </summary>
	public const string CARD_PACK_OPEN_PACK = "card_pack_open_pack";
	
	/// <summary>
	/// 集卡最终奖励
	/// </summary>
	public const string CARD_PACK_FINAL_REWARD = "card_pack_final_reward";
	
	/// <summary>
	/// 集卡主题奖励
	/// </summary>
	public const string CARD_PACK_TOPIC_REWARD = "card_pack_topic_reward";
	
	/// <summary>
	/// 礼包购买成功
	/// </summary>
	public const string BUNDLE_BUY_SUCCESS = "bundle_buy_success";
	
	/// <summary>
	/// 预售任务
	/// </summary>
	public const string PRESALE_TASK = "presale_task";
	
	/// <summary>
	/// 预售奖励
	/// </summary>
	public const string PRESALE_REWARD = "presale_reward";
	
	/// <summary>
	/// 预售商店积分
	/// </summary>
	public const string PRESALE_SHOP_SCORE = "presale_shop_score";
}
