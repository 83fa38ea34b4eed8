/// <summary>
/// DLC建筑的常量。PROP_* are currency types: gold, the clover (the star currency that the DLC
/// tasks' costStar spends) and prosperity. In a building item cost the first value is the cost kind:
/// COST_TYPE_CURRENCY is 1, the kind the building part refunds as currency, and AD is the ad
/// placement that the building part also reads there for ad-unlocked items. The code shows no numbers
/// for the rest: the completion action is numbered from 1; the DLC function id takes 61201, clear of
/// every literal function id; the DLC shop types take 101 and 102, clear of the store's literal shop
/// types (1..9: 3 the shop, 4 the VIP goods); the queued task actions run from 1001, numbers that no
/// configured action id uses.
/// </summary>
public class RestConst
{
	/// <summary>
	/// 金币
	/// </summary>
	public const int PROP_GOLD=CurrencyType.Gold;
	
	/// <summary>
	/// 四叶草(星星)
	/// </summary>
	public const int PROP_CLOVER=CurrencyType.Star;
	
	/// <summary>
	/// 繁荣度
	/// </summary>
	public const int PROP_PROSPERITY=CurrencyType.Prosperity;
	
	/// <summary>
	/// 消耗类型:货币
	/// </summary>
	public const int COST_TYPE_CURRENCY=1;
	
	/// <summary>
	/// 消耗类型:看广告
	/// </summary>
	public const int AD=PlacementId.BuildingCollection;
	
	/// <summary>
	/// 任务完成动作:清除垃圾
	/// </summary>
	public const int CLEAR_GARBAGES=1;
	
	/// <summary>
	/// DLC功能id
	/// </summary>
	public const int OPEN_DLC=61201;
	
	/// <summary>
	/// 商城类型:DLC
	/// </summary>
	public const int SHOP_TYPE_DLC=101;
	
	/// <summary>
	/// 商城类型:DLC门票
	/// </summary>
	public const int SHOP_TYPE_DLCTICKET=102;
	
	/// <summary>
	/// 任务动作:任务完成
	/// </summary>
	public const int BUILDING_TASK_COMPLETE=1001;
	
	/// <summary>
	/// 任务动作:完成后续动作
	/// </summary>
	public const int BUILDING_TASK_FINISH_POST_ACTION=1002;
	
	/// <summary>
	/// 任务动作:任务主界面上
	/// </summary>
	public const int BUILDING_TASK_ON_TASK_MAIN_UI=1003;
	
	/// <summary>
	/// 任务动作:追踪(隐藏界面一段时间)
	/// </summary>
	public const int BUILDING_TASK_TRACE=1004;
	
	/// <summary>
	/// 任务动作:等待之前的隐藏
	/// </summary>
	public const int BUILDING_TASK_WAIT_HIDE_BEFORE=1005;
}
