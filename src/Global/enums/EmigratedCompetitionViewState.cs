/// <summary>
/// 移民竞赛界面的显示状态。The code shows no numbers for them: they follow in order from 0.
/// </summary>
public enum EmigratedCompetitionViewState
{
	/// <summary>
	/// 无
	/// </summary>
	None,
	/// <summary>
	/// 报名界面
	/// </summary>
	JoinView,
	/// <summary>
	/// 下一轮界面
	/// </summary>
	NextTurnView,
	/// <summary>
	/// 主界面
	/// </summary>
	MainView,
	/// <summary>
	/// 主界面:排名奖励中(之后转到下一轮界面)
	/// </summary>
	MainViewRankReward,
	/// <summary>
	/// 主界面:初始化中(之后转到主界面)
	/// </summary>
	MainViewInit,
}
