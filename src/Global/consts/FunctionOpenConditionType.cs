/// <summary>
/// 趣味事件的解锁条件类型(unlockArgs每项的[0], 由HRolePart.checkUnlock检查, 与GRoleSkinUnlockConditionType同一编号空间)
/// </summary>
public static class FunctionOpenConditionType
{
	/// <summary>
	/// 已接受(或完成)该建筑任务
	/// </summary>
	public const int BUILD_TASK_CONDITION = (int)GRoleSkinUnlockConditionType.OneMainTaskComplete;
}
