/// <summary>
/// FunctionControl constants. Function ids of several classes meet in the same calls (isFunctionOpen,
/// EnterFunction, the fun event group), so the ones the code shows no number for are numbered in this
/// class's own range from 61001, clear of every literal function id of the code.
/// </summary>
public class FunctionControl
{
	public const int BUILD_DIY=61001;
	
	public const int LTE=61002;
	
	public const int MonthlySign=998;
	
	public const int NewTown=946;
	
	public const int SEVEN_DAY_GIFT=61005;
	
	public const int TABLE_TASK_SELECT=61006;
}
