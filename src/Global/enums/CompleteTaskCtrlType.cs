/// <summary>
/// 任务的控制类型(按int使用, quest的刷新与完成回调按它注册)
/// </summary>
public enum CompleteTaskCtrlType
{
	/// <summary>
	/// 冒险每日任务
	/// </summary>
	AdventureTaskForDaily = 1,
}
