/// <summary>
/// 活动宝箱界面监听的玩家事件
/// </summary>
public static class HEventId
{
	/// <summary>
	/// 刷新运营活动礼包
	/// </summary>
	public const int REFRESH_OPERATION_ACTIVITY_PACK = 450;
	
	/// <summary>
	/// 合成钥匙并开箱(ActivityBoxPart派发的751, 参数为活动id与宝箱数据)
	/// </summary>
	public const int EVT_MERGE_KEY_AND_OPEN_BOX = 751;
}
