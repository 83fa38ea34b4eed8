/// <summary>
/// GlobalGameDefine constants. The limited time pass and PK activities are the ids
/// HActivityEnum.LIMIT_TIME_LEVEL and ActivityType.pk name (the same activities are read under those
/// names); the three-day gift is the function its part (ContinuousLevelPart) keeps it under,
/// FunctionType.BattlePassLevelKeep.
/// </summary>
public class GlobalGameDefine
{
	public const int ActivityIdLimitedTimePass=HActivityEnum.LIMIT_TIME_LEVEL;
	
	public const int ActivityIdThreeDay=TriPeaks.Global.FunctionType.BattlePassLevelKeep;
	
	public const int LteGuideMinNormalLevel=3;
	
	public const int PKActivityId=ActivityType.pk;
}
