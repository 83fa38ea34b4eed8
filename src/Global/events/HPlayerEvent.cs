/// <summary>
/// Battle pass and npc activity events. Event ids sent through the player's dispatch and listened to
/// with addListener/registPlayerEventListener. The fun event group opens and closes are the ones
/// FunEventGroupPart dispatches (SharedConst), the npc activity refresh is the operations activity
/// refresh that other screens listen to as 450. Where the code shows no number for one, it is numbered
/// from a range that no other event class uses, so that no two events share an id.
/// </summary>
public class HPlayerEvent
{
	public const int BP_FUN_EVENT_GROPU_OPEN=SharedConst.LOCAL_ADD_EVENT_FUNCTION;
	
	public const int BP_FUN_EVENT_GROPU_CLOSE=SharedConst.LOCAL_RM_EVENT_FUNCTION;
	
	public const int UI_NPC_ACTIVITY_REFRESH=450;
	
	public const int BATTLE_PASS_MESSAGE_REWARD_STAGE_CHANGE=501001;
	
	public const int BATTLE_PASS_MESSAGE_REWARD_BOX_CHANGE=501002;
	
	public const int BATTLE_PASS_MESSAGE_REWARD_BOX_REFRESH=501003;
	
	public const int BATTLE_PASS_MESSAGE_SCORE_REFRESH=501004;
	
	public const int BATTLE_PASS_MESSAGE_SCORE_PACK_BUY_UPDATE=501005;
}
