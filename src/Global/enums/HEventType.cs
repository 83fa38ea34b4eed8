/// <summary>
/// Event ids of HEventType, sent through the player's dispatch and registPlayerEventListener. Where the code
/// listens to or dispatches the same event under a literal id (the listener's handler names it), the
/// event takes that id; the others show no number and are numbered in name order from 21001, a range
/// that no other event class uses.
/// An event heard under one name and sent under another's takes the sender's id.
/// </summary>
public class HEventType
{
	public const int EVENT_BUILDING_ENTER_COMMON_BUILDING_UI=21001;
	
	public const int EVENT_BUILDING_QUIT_ENTER_COMMON_BUILDING_UI=21002;
	
	public const int REFRESH_PREROGATIVE_LAST_TIMES=718;
	
	public const int SPIN_RESULT=GameEventType.GainMinigameReward;
	
	public const int STOP_PAID_ACTIVITY=21005;
	
	public const int ViewPlayerReFresh=EventName.CommunityOtherData;
}
