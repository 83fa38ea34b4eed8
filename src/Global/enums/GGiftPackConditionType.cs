/// <summary>
/// 礼包弹出条件的类型(按int使用)
/// </summary>
public enum GGiftPackConditionType
{
	/// <summary>
	/// 活动时间
	/// </summary>
	ActivityTime = 1,
	
	/// <summary>
	/// 完成关卡等级
	/// </summary>
	LevelLevelComplete = 2,
	
	/// <summary>
	/// 支线事件
	/// </summary>
	BranchEvent = 3,
	
	/// <summary>
	/// 三叶草
	/// </summary>
	Clover = 4,
	
	/// <summary>
	/// 关卡失败
	/// </summary>
	LevelFail = 5,
	
	/// <summary>
	/// 距上个礼包
	/// </summary>
	FromLastPack = 6,
	
	/// <summary>
	/// 完成主线任务
	/// </summary>
	MainTaskFinish = 7,
	
	/// <summary>
	/// 新玩家
	/// </summary>
	NewPlayer = 8,
	
	/// <summary>
	/// 进入主线关卡
	/// </summary>
	EnterMainLevel = 9,
	
	/// <summary>
	/// 排名
	/// </summary>
	RankOrder = 10,
}
