/// <summary>
/// GPhasedAwardType constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class GPhasedAwardType
{
	public const int becomeFatTime=1;
	
	public const int throughHasCoinLevelCount=2;
	
	public const int throughLevelCount=3;
}
