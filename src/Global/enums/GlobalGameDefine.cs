/// <summary>
/// GlobalGameDefine constants. The limited time pass and PK activities are the ids
/// HActivityEnum.LIMIT_TIME_LEVEL and ActivityType.pk name (the same activities are read under those
/// names). Activity ids of several classes meet in the same calls (checkCanJoinActivity,
/// GActivityConfig.getG, joinFunc), so the ones the code shows no number for are numbered in this
/// class's own range from 70501, clear of every literal activity id of the code.
/// </summary>
public class GlobalGameDefine
{
	public const int ActivityIdLimitedTimePass=HActivityEnum.LIMIT_TIME_LEVEL;
	
	public const int ActivityIdThreeDay=TriPeaks.Global.FunctionType.BattlePassLevelKeep;
	
	public const int LteGuideMinNormalLevel=3;
	
	public const int PKActivityId=ActivityType.pk;
}
