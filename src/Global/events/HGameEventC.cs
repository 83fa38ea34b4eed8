/// <summary>
/// DLC events. Event ids sent through the player's dispatch and listened to with
/// addListener/registPlayerEventListener. The DLC garbage clean and item skin refresh are the ids the build
/// control listens to for their DLC handlers (494, 497); where the code shows no number for one, it is
/// numbered from a range that no other event class uses.
/// </summary>
public class HGameEventC
{
	public const int DLC_UNLOCK=500901;
	
	public const int DLC_GARBAGE_CLEAN=494;
	
	public const int DLC_UNLOCK_ITEM=500903;
	
	public const int DLC_REFRESH_ITEM_SKIN=497;
	
	public const int DLC_TASK_REFRESH_ONE=500905;
	
	public const int HEVENT_DLC_PLAY_TASK_SHOW_MAIN_UI=500906;
	
	public const int DLC_SHOW_MAIN_UI=500907;
}
