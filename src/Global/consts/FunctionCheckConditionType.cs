/// <summary>
/// 功能开启检查条件的类型(HFuncPart.checkOneFuncCondition, 条件组每项的args[0]); 从101起, 与角色条件GRoleConditionType区分
/// </summary>
public static class FunctionCheckConditionType
{
	/// <summary>
	/// 普通关卡等级不低于
	/// </summary>
	public const int CheckBuildingNormalLevel = 101;
	
	/// <summary>
	/// 不在该ab组
	/// </summary>
	public const int CheckNotAbDelay = 102;
	
	/// <summary>
	/// 在该ab组
	/// </summary>
	public const int CheckAbTest = 103;
	
	/// <summary>
	/// 已完成该建筑组
	/// </summary>
	public const int CheckHasBuilding = 104;
	
	/// <summary>
	/// 该功能未开启
	/// </summary>
	public const int CheckNotCompleteFunction = 105;
	
	/// <summary>
	/// 不在该新ab组
	/// </summary>
	public const int CheckNotNewAbTest = 106;
	
	/// <summary>
	/// 在该新ab组
	/// </summary>
	public const int CheckNewAbTest = 107;
}
