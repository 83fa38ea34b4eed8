/// <summary>
/// 广告分层所属的功能(按int使用)
/// </summary>
public enum AdTypeEnum
{
	/// <summary>
	/// 每日挑战
	/// </summary>
	EveryDayChallenge = 1,
}
