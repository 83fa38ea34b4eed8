/// <summary>
/// Event ids of GuideEventType, sent through the player's dispatch and registPlayerEventListener. Where the
/// code listens to or dispatches the same event under a literal id (the same handler is registered
/// under it elsewhere: currency 7, items 70, language 78, red points 11, ...), the event takes that id;
/// the others show no number and are numbered in name order from 15001, a range that no other event
/// class uses.
/// </summary>
public class GuideEventType
{
	public const int AwesomeItemClose=558;
	
	public const int BoxCollect=15002;
	
	public const int CustomEvent=15003;
	
	public const int FishClickPlay=15004;
	
	public const int FishingResClick=15005;
	
	public const int FishingResShow=15006;
	
	public const int loadCallTrigger=15007;
	
	public const int NEWTOWN_ENTER=15008;
	
	public const int OnTriggerEvent=15009;
	
	public const int ShowAddCardTut=15010;
	
	public const int THREE_DAY_PLAY=15011;
	
	public const int THREE_DAY_SHOW=15012;
	
	public const int ThreeClearVictoryEntry=15013;
	
	public const int Wzh_Add5GuideToBack=15014;
	
	public const int Wzh_AddGuide5_0=15015;
	
	public const int Wzh_NO_DeskMatch=15016;
	
	public const int Wzh_NO_DeskMatch2=15017;
	
	public const int Wzh_Open_Normal_UI=15018;
	
	public const int wzh_plus_minus_guide=15019;
	
	public const int Wzh_Tutorial_Game_5=15020;
}
