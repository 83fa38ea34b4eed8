/// <summary>
/// Event ids of HGameEvent, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 18001, a range that no other
/// event class uses, so that no two events share an id. An event heard under one name and sent under
/// another's takes the sender's id.
/// </summary>
public class HGameEvent
{
	public const int ACTIVITY_UPDATE=18001;
	
	public const int Block_Console_Get=18002;
	
	public const int Block_Drag_Start=18003;
	
	public const int Block_Game_state=18004;
	
	public const int Block_Game_VictoryVoice=18005;
	
	public const int Block_Refsh_Score=18006;
	
	public const int Block_Use_Tools=18007;
	
	public const int GETTED_REWARD=GameEvent.RECEIVE_BP_PRO_LEVELREWARD_SUCCESS;
	
	public const int WELFARE_CENTER_UPDATE=18009;
}
