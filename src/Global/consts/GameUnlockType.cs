/// <summary>
/// 趣味事件的解锁条件类型(unlockArgs每项的[0], 由HRolePart.checkUnlock检查, 与GRoleSkinUnlockConditionType同一编号空间)
/// </summary>
public static class GameUnlockType
{
	/// <summary>
	/// 从开始时的关卡等级起又过了若干关
	/// </summary>
	public const int LEVEL_LEVEL = (int)GRoleSkinUnlockConditionType.LevelLevelCompleteEnterRate;
	
	/// <summary>
	/// 月卡订阅中
	/// </summary>
	public const int FLIGHT_PASS_MONTH = (int)GRoleSkinUnlockConditionType.SubsribeOneCampaignType;
}
