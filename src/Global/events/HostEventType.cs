/// <summary>
/// Fun event group and battle pass events. Event ids sent through the player's dispatch and listened to
/// with addListener/registPlayerEventListener. The group opens and closes are the ones
/// FunEventGroupPart dispatches (SharedConst). Where the code shows no number for one, it is numbered
/// from a range that no other event class uses, so that no two events share an id.
/// </summary>
public class HostEventType
{
	public const int FUN_EVENT_GROUP_OPEN=SharedConst.LOCAL_ADD_EVENT_FUNCTION;
	
	public const int FUN_EVENT_GROUP_CLOSE=SharedConst.LOCAL_RM_EVENT_FUNCTION;
	
	public const int FUN_EVENT_CHANGE_BP_VIP_LEVEL=501301;
	
	public const int FUN_EVENT_GROUP_ACTIVITY_REWARD_FLUSH=501302;
	
	public const int FUN_EVENT_BATTLE_SPECIAL_REWARD_CHANGE=501303;
	
	public const int FUN_EVENT_BATTLE_SPECIAL_REWARD_REFRESH=501304;
	
	public const int FUN_EVENT_BATTLEPASS_CURRLEVELCHANGE=501305;
	
	public const int FUN_EVENT_BP_BUY_VIP=501306;
}
