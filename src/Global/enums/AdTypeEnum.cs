/// <summary>
/// 广告分层所属的功能(按int使用). Function ids of several classes meet in the ad layer calls; the code
/// shows no number for these, so they take their own range from 62301, clear of every literal function id.
/// </summary>
public enum AdTypeEnum
{
	/// <summary>
	/// 每日挑战
	/// </summary>
	EveryDayChallenge = 62301,
}
