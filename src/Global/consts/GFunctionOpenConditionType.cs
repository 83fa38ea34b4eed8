/// <summary>
/// 功能开启条件的类型(openConditions每项的[0])
/// </summary>
public static class GFunctionOpenConditionType
{
	/// <summary>
	/// 玩家等级
	/// </summary>
	public const int PlayerLevel = FunctionConditionType.PlayerLevel;
}
