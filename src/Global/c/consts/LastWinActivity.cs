/// <summary>
/// Ids of the last-win activity. The code shows no numbers for them: they are numbered in order from 1,
/// so that each is distinct and none is 0.
/// </summary>
public class LastWinActivity
{
	public const int ActivityId=1;
	
	public const int LuckySpinFunctionId=2;
}
