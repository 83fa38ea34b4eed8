/// <summary>
/// 角色皮肤的解锁条件类型(按int使用)
/// </summary>
public enum GRoleSkinUnlockConditionType
{
	/// <summary>
	/// TextbookDone
	/// </summary>
	TextbookDone = 1,
	
	/// <summary>
	/// LevelLevelComplete
	/// </summary>
	LevelLevelComplete = 2,
	
	/// <summary>
	/// PerCheckInNum
	/// </summary>
	PerCheckInNum = 3,
	
	/// <summary>
	/// PlayerLevel
	/// </summary>
	PlayerLevel = 4,
	
	/// <summary>
	/// ProsperyLv
	/// </summary>
	ProsperyLv = 5,
	
	/// <summary>
	/// TotalPlayDay
	/// </summary>
	TotalPlayDay = 6,
	
	/// <summary>
	/// First
	/// </summary>
	First = 7,
	
	/// <summary>
	/// GetBuildUnLockStyle
	/// </summary>
	GetBuildUnLockStyle = 8,
	
	/// <summary>
	/// SubsribeOneCampaignType
	/// </summary>
	SubsribeOneCampaignType = 9,
	
	/// <summary>
	/// OneMainTaskComplete
	/// </summary>
	OneMainTaskComplete = 10,
	
	/// <summary>
	/// LevelLevelCompleteEnterRate
	/// </summary>
	LevelLevelCompleteEnterRate = 11,
	
	/// <summary>
	/// WinStreakForceBack
	/// </summary>
	WinStreakForceBack = 12,
	
	/// <summary>
	/// DinnerPartyTask
	/// </summary>
	DinnerPartyTask = 13,
	
	/// <summary>
	/// GetStyleByBuildGroupUnLockInAssignTime
	/// </summary>
	GetStyleByBuildGroupUnLockInAssignTime = 14,
	
	/// <summary>
	/// LessCurrency
	/// </summary>
	LessCurrency = 15,
	
	/// <summary>
	/// LevelLevel
	/// </summary>
	LevelLevel = 16,
	
	/// <summary>
	/// MaxStreakSuccess
	/// </summary>
	MaxStreakSuccess = 17,
	
	/// <summary>
	/// MoneyBuy
	/// </summary>
	MoneyBuy = 18,
	
	/// <summary>
	/// SeverRegister
	/// </summary>
	SeverRegister = 19,
}
