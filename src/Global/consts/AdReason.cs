/// <summary>
/// 关卡内存钱罐广告的广告位
/// </summary>
public static class AdReason
{
	/// <summary>
	/// 离线主奖励
	/// </summary>
	public const int reasonOfflineMaster = 1;
	
	/// <summary>
	/// 离线副奖励
	/// </summary>
	public const int reasonOfflineSlave = 2;
	
	/// <summary>
	/// 离线续领
	/// </summary>
	public const int reasonOfflineRenew = 3;
}
