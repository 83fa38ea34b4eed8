/// <summary>
/// 玩家本地存储的布尔键(HGameC.playerSave.setBool(int)). The code shows no numbers: they take their own
/// range from 412001, clear of the int keys the code writes (381000, 411021..411023).
/// </summary>
public enum PlayerBoolKey
{
	/// <summary>
	/// 看过小猪广告任务的广告
	/// </summary>
	WATCHED_PIGGY_AD=412001,
}
