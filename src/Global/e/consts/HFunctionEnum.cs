/// <summary>
/// 限时活动入口的功能id。The code shows no numbers for them: they are numbered in name order from
/// 1, so that each is distinct and none is 0.
/// </summary>
public class HFunctionEnum
{
	/// <summary>
	/// 限时通关事件
	/// </summary>
	public const int FUN_EVENT_LIMIT_TIME_PASS_LEVEL=1;
	
	/// <summary>
	/// 限时活动
	/// </summary>
	public const int LIMIT_TIME_ACTIVITY=2;
}
