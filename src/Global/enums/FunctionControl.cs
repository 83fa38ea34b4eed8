/// <summary>
/// FunctionControl constants. The code shows no numbers for them: they are numbered in name order
/// from 1, so that each is distinct and none is 0.
/// </summary>
public class FunctionControl
{
	public const int BUILD_DIY=1;
	
	public const int LTE=2;
	
	public const int MonthlySign=3;
	
	public const int NewTown=4;
	
	public const int SEVEN_DAY_GIFT=5;
	
	public const int TABLE_TASK_SELECT=6;
}
