/// <summary>
/// 挖掘奖励教程的进度(存为int, 0为未开始)
/// </summary>
public enum ExcavateRewardTutorialStates
{
	/// <summary>
	/// 第一步
	/// </summary>
	Step1 = 1,
	
	/// <summary>
	/// 第二步
	/// </summary>
	Step2 = 2,
	
	/// <summary>
	/// 结束
	/// </summary>
	End = 3,
}
