/// <summary>
/// New town reward types. The code shows no numbers for them: they are numbered in order from 1, so
/// that each is distinct and none is 0.
/// </summary>
public class NewTownRewardType
{
	public const int Gold=1;
	
	public const int Gold1=2;
	
	public const int Gold2=3;
	
	public const int Lottery=4;
}
