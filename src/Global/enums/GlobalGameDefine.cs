/// <summary>
/// GlobalGameDefine constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class GlobalGameDefine
{
	public const int ActivityIdLimitedTimePass=1;
	
	public const int ActivityIdThreeDay=2;
	
	public const int LteGuideMinNormalLevel=3;
	
	public const int PKActivityId=4;
}
