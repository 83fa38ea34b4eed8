/// <summary>
/// Ids of the last-win activity. The last win activity is 412 (the last win part waits for it before
/// advancing its streak function 427); the lucky spin function shows no number and takes 62201, clear
/// of every literal function id.
/// </summary>
public class LastWinActivity
{
	public const int ActivityId=412;
	
	public const int LuckySpinFunctionId=62201;
}
