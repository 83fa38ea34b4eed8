/// <summary>
/// 物品的客户端使用动作(itemConfig.useActions[i][0])
/// </summary>
public static class ClientActionType
{
	/// <summary>
	/// 加进度
	/// </summary>
	public const int ADD_PROGRESS = 1;
	
	/// <summary>
	/// 解锁格子积分
	/// </summary>
	public const int UNLOCK_GRID_SCORE = 2;
	
	/// <summary>
	/// 装饰代币
	/// </summary>
	public const int DECORATE_TOKEN = 3;
	
	/// <summary>
	/// 周年庆任务物品
	/// </summary>
	public const int ANNIVERSARY_TASK_ITEM = 4;
	
	/// <summary>
	/// 棋盘游戏加牌数
	/// </summary>
	public const int BOARD_GAME_ADD_CARD_NUM = 5;
	
	/// <summary>
	/// 双倍币
	/// </summary>
	public const int ADD_DOUBLE_CREDIT = 6;
	
	/// <summary>
	/// 格子任务积分
	/// </summary>
	public const int ADD_GRID_TASK_SCORE = 7;
}
