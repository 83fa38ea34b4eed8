/// <summary>
/// 功能开启条件的类型(FuncPart.checkFunctionsForCondition)
/// </summary>
public static class FunctionCondition
{
	/// <summary>
	/// 建筑任务
	/// </summary>
	public const int BUILD_TASK = FunctionConditionType.BuildingTask;
}
