/// <summary>
/// Event ids of GuideTriggerType, sent through the player's dispatch and registPlayerEventListener. The code
/// shows no numbers for them: they are numbered in name order from 29301, a range that no other
/// event class uses, so that no two events share an id.
/// </summary>
public class GuideTriggerType
{
	public const int DREAM_FLORIST_ORDER_UI_1238=29301;
	
	public const int DREAM_FLORIST_ORDER_UI_1239=29302;
	
	public const int DREAM_FLORIST_ORDER_UI_1240=29303;
	
	public const int DREAM_FLORIST_ORDER_UI_1241=29304;
	
	public const int InTask=29305;
	
	public const int MAGIC_ONOFF=29306;
	
	public const int SPIDER_INTERRUPT=29307;
}
