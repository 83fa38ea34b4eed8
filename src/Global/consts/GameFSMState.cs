/// <summary>
/// 游戏状态机的状态(GameStateMachine.ChangeState的类型)
/// </summary>
public static class GameFSMState
{
	/// <summary>
	/// 游戏主流程
	/// </summary>
	public const int GamePlay = 1;
	
	/// <summary>
	/// 子游戏
	/// </summary>
	public const int SubGame = 2;
}
