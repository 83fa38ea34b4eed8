/// <summary>
/// 游戏状态机的状态(GameStateMachine.ChangeState的类型). GameStateMachine registers the campaign state
/// under 11.
/// </summary>
public static class GameStateType
{
	/// <summary>
	/// 活动大厅
	/// </summary>
	public const int CampaignHall = 11;
}
