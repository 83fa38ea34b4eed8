/// <summary>
/// 功能开启条件的类型(openConditions每项的[0])
/// </summary>
public static class FunctionConditionType
{
	/// <summary>
	/// 玩家(关卡)等级不低于
	/// </summary>
	public const int PlayerLevel = (int)GRoleConditionType.LevelLevel;
	
	/// <summary>
	/// 建筑任务(参数为GBuildingTaskConfig的id)
	/// </summary>
	public const int BuildingTask = 201;
}
