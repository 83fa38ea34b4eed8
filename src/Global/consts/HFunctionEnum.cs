/// <summary>
/// 限时活动入口的功能id。 The limited time activity is function 524 (HRedPointControl counts its dot with
/// BIsHasReward(524), which tests it). Function ids of several classes meet in the same calls
/// (isFunctionOpen, EnterFunction, the fun event group), so the ones the code shows no number for are
/// numbered in this class's own range from 61501, clear of every literal function id of the code.
/// </summary>
public class HFunctionEnum
{
	/// <summary>
	/// 限时通关事件
	/// </summary>
	public const int FUN_EVENT_LIMIT_TIME_PASS_LEVEL=61501;
	
	/// <summary>
	/// 限时活动
	/// </summary>
	public const int LIMIT_TIME_ACTIVITY=524;
}
