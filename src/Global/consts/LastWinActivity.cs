/// <summary>
/// Ids of the last-win activity. The last win activity is 412 (the last win part waits for it before
/// advancing its streak function 427); the pop reads that streak function's data, the only entry the last win
/// part makes (427).
/// </summary>
public class LastWinActivity
{
	public const int ActivityId=412;
	
	public const int LuckySpinFunctionId=427;
}
