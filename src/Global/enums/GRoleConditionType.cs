/// <summary>
/// 角色条件的类型(条件组每项的args[0], 按int使用; 与功能检查条件FunctionCheckConditionType共用一个编号空间, 角色条件从1起)
/// </summary>
public enum GRoleConditionType
{
	/// <summary>
	/// 关卡等级不低于
	/// </summary>
	LevelLevel = 1,
	
	/// <summary>
	/// 已完成该建筑组
	/// </summary>
	PictureBookCollect = 2,
	
	/// <summary>
	/// 有该好友动态
	/// </summary>
	FriendMoments = 3,
	
	/// <summary>
	/// 不在该ab组
	/// </summary>
	NoAbnTest = 4,
	
	/// <summary>
	/// 在该ab组
	/// </summary>
	IsAbnTest = 5,
	
	/// <summary>
	/// 广告分层为其中之一
	/// </summary>
	AdLayer = 6,
	
	/// <summary>
	/// 注册距今天数
	/// </summary>
	RegisterTimeFromToday = 7,
	
	/// <summary>
	/// 主线关卡低于
	/// </summary>
	LessMainLevel = 8,
	
	/// <summary>
	/// 在该新ab组
	/// </summary>
	IsNewAbnTest = 9,
	
	/// <summary>
	/// 不在该新ab组
	/// </summary>
	NoNewAbnTest = 10,
	
	/// <summary>
	/// 任一趣味事件开启
	/// </summary>
	AnyFunEventOpen = 11,
}
