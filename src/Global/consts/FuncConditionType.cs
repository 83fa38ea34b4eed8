/// <summary>
/// 功能开启条件的类型(FuncPart.checkFunctionsForCondition)
/// </summary>
public static class FuncConditionType
{
	/// <summary>
	/// 主线关卡等级
	/// </summary>
	public const int MainLevelLevel = FunctionConditionType.PlayerLevel;
}
