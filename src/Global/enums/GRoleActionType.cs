/// <summary>
/// 角色动作的类型(按int使用, 动作组每项的args[0]); 从101起, 与物品使用动作ItemUseActionType区分
/// </summary>
public enum GRoleActionType
{
	/// <summary>
	/// 加角色皮肤
	/// </summary>
	AddRoleSkin = 101,
	
	/// <summary>
	/// 获得建筑皮肤外观
	/// </summary>
	GetBuildingSkinAppear = 102,
	
	/// <summary>
	/// 加建筑皮肤(稍后更换)
	/// </summary>
	AddBuildingSkinLaterChange = 103,
	
	/// <summary>
	/// 获得装饰外观
	/// </summary>
	GetDecorateAppear = 104,
	
	/// <summary>
	/// 加限时折扣buff
	/// </summary>
	AddBuffDiscountTimeLimit = 105,
	
	/// <summary>
	/// 加限次折扣buff
	/// </summary>
	AddBuffDiscountLimitedTimes = 106,
	
	/// <summary>
	/// 加物品buff
	/// </summary>
	AddItemBuff = 107,
	
	/// <summary>
	/// 装饰物品
	/// </summary>
	DecorateItem = 108,
	
	/// <summary>
	/// 周年庆积分
	/// </summary>
	AnniversaryScore = 109,
	
	/// <summary>
	/// 棋盘游戏
	/// </summary>
	BoardGame = 110,
	
	/// <summary>
	/// 活动宝箱钥匙
	/// </summary>
	ActivityBoxKey = 111,
	
	/// <summary>
	/// 格子任务积分
	/// </summary>
	GridTaskAddScore = 112,
	
	/// <summary>
	/// 收集宝箱
	/// </summary>
	BoxCollectBox = 113,
}
