/// <summary>
/// Event ids of MonthSignEventType, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 24001, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class MonthSignEventType
{
	public const int ReceiveBoxSuc=24001;
	
	public const int SignSuc=24002;
}
